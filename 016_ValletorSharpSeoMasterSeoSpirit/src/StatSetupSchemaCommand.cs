using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Placeholder statistics-setup command. Both members are overridden with no behaviour.
    /// </summary>
    public class StatSetupSchemaCommand:SchemaCommand 
    {
        public override string Schema
        {
            get
            {
                return "statsetup";
            }
        }

        /// <summary>
        /// Both the URL and the UI context are ignored, so running this command changes nothing.
        /// </summary>
        public override void Run(Uri url,UIContext context)
        {
           
        }
    }
}
