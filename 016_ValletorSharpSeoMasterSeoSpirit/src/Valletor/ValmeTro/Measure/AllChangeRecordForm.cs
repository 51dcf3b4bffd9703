using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// The latest change records of every site.
    /// </summary>
    public class AllChangeRecordForm : DotNetMagicForm
    {
        private readonly ListView lvChanges = new ListView();

        public AllChangeRecordForm(StatForm statForm)
        {
            Text = "变化记录";
            ClientSize = new System.Drawing.Size(520, 300);
            lvChanges.Dock = DockStyle.Fill;
            lvChanges.View = View.Details;
            lvChanges.Columns.Add("站点", 140);
            lvChanges.Columns.Add("变化", 360);
            Controls.Add(lvChanges);
            foreach (SiteInfo si in statForm.SiteManager.SiteList)
            {
                foreach (Dictionary<string, string> record in MeasureManager.Persistence.GetRecentChangeRecords(si, 100))
                {
                    lvChanges.Items.Add(new ListViewItem(new string[] { si.Host, string.Join(" ", new List<string>(record.Values).ToArray()) }));
                }
            }
        }

        public ListView Changes
        {
            get { return lvChanges; }
        }
    }
}
