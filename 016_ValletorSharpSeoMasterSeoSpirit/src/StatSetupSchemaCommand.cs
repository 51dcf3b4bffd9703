/*
 * Handles the "statsetup" scheme. It requires a selected site, then shows StatSetupForm modally.
 * On OK, it stores the stat type, credentials and stat site ID under the current site's host and
 * reports completion.
 */
using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Sets up the web-stat account of the current site.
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

        public override void Run(Uri url,UIContext context)
        {
            if (context.Current == null)
            {
                MessageBox.Show("请选择一个站点");
                return;
            }
            // The using block disposes the dialog once it closes, whether the user confirmed or
            // cancelled.
            using (StatSetupForm form = new StatSetupForm())
            {
                if (form.ShowDialog(context.MainForm) == DialogResult.OK)
                {
                    SiteStatInfo.NewSiteInfo(form.StatType, form.Username, form.Password, form.StatSiteID, context.Current.Host);
                    context.CompletedEvent("已设置流量统计账户");
                }
            }
        }
    }
}
