using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpShooter.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Placeholder reverse-link tracing command. Schema and Run are overridden but carry no logic.
    /// </summary>
    public class ReverseLinkTraceSchemaCommand : SchemaCommand
    {
        public override string Schema
        {
            get
            {
                return "reverselinktrace";
            }
        }

        /// <summary>
        /// The URL and the UI context are accepted but unused, so any call returns without effect.
        /// </summary>
        public override void Run(Uri url, UIContext context)
        {

        }
    }
}
