using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpShooter.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Reverse-link tracing: the keywords visitors searched to reach the current site, to export.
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

        public override void Run(Uri url, UIContext context)
        {
            SiteInfo site = context.Current;
            if (site == null)
            {
                return;
            }
            // The keywords visitors searched to reach the site, with their visits, from its
            // keyword-visit measures.
            System.Collections.Hashtable searched = new System.Collections.Hashtable();
            foreach (MeasureItem mi in context.MainForm.StatForm.MeasureManager.MeasureItemList)
            {
                if (mi.Host == site.Host && mi.Name == "关键词访问量" && mi.MeasureValue != null)
                {
                    searched[mi.Param.Serialize()] = mi.MeasureValue.Value;
                }
            }
            site.Properties["SearchedKeywords"] = searched;
            new SearchedKeywordsForm(site, site.Host).ShowDialog(context.MainForm);

        }
    }
}
