using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Placeholder indexed-page tracing command. Its Schema and Run overrides do no work.
    /// </summary>
    public class SiteBooksTraceSchemaCommand:SchemaCommand 
    {
        public override string Schema
        {
            get
            {
                return "sitebookstrace";
            }
        }

        /// <summary>
        /// Neither argument is read, so running this command has no effect.
        /// </summary>
        public override void Run(Uri url,UIContext context)
        {
            
        }
    }
}
