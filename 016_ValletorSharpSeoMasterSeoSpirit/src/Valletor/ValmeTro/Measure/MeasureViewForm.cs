using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// The change records of the current site; Load refreshes the open view after a change.
    /// </summary>
    public class MeasureViewForm : DotNetMagicForm
    {
        private static MeasureViewForm current;
        private readonly ListView lvChanges = new ListView();

        public MeasureViewForm()
        {
            Text = "变化记录";
            lvChanges.Dock = DockStyle.Fill;
            lvChanges.View = View.Details;
            lvChanges.Columns.Add("变化", 400);
            Controls.Add(lvChanges);
            current = this;
        }

        public static void Load(SiteInfo site, Crownwood.DotNetMagic.Controls.TabControl tabs)
        {
            if (site == null || current == null || current.IsDisposed || !current.Visible)
            {
                return;
            }
            current.Text = "变化记录 - " + site.Name;
            current.lvChanges.Items.Clear();
            foreach (Dictionary<string, string> record in MeasureManager.Persistence.GetRecentChangeRecords(site, 100))
            {
                current.lvChanges.Items.Add(string.Join(" ", new List<string>(record.Values).ToArray()));
            }
        }
    }
}
