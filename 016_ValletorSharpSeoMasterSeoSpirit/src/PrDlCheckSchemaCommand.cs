using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Whole-site PR and dead-link check of the current site (the toolbox's PR window).
    /// </summary>
    public class PrDlCheckSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url,UIContext context)
        {
            new PrForm().Show();
        }

        public override string Schema
        {
            get { return "prdlcheck"; }
        }
    }
}
