using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Dead-link check of the current site: its pages crawled from the home, each link checked.
    /// </summary>
    public class PrDlCheckSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url,UIContext context)
        {
            new PrDeadLinkCheckForm(context.Current).Show();
        }

        public override string Schema
        {
            get { return "prdlcheck"; }
        }
    }
}
