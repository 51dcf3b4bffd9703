using Valletor.ValmeTro.Measure;
using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Indexed-page tracing command: charts the current site's indexed-page measure.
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

        public override void Run(Uri url,UIContext context)
        {
            // The indexed pages of the current site over the last days.
            if (context.Current == null)
            {
                return;
            }
            MeasureItem mi = context.MainForm.StatForm.MeasureManager.MeasureItemList.Find(m => m.Host == context.Current.Host && m.Name == "网站收录总数");
            if (mi == null)
            {
                MessageBox.Show("该站点没有收录监控");
                return;
            }
            new FrmIntellChart(mi).Show();
        }
    }
}
