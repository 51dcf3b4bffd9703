using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// The daily values of one measure over the last 30 days.
    /// </summary>
    public class FrmIntellChart : DotNetMagicForm
    {
        public FrmIntellChart(MeasureItem mi)
        {
            Text = mi.Description;
            ListView lvValues = new ListView();
            lvValues.Dock = DockStyle.Fill;
            lvValues.View = View.Details;
            lvValues.Columns.Add("日期", 120);
            lvValues.Columns.Add("值", 200);
            Controls.Add(lvValues);
            foreach (MeasureValue mv in MeasureManager.Persistence.GetDailyMeasureValues(mi.Param, DateTime.Today.AddDays(-30), DateTime.Today))
            {
                lvValues.Items.Add(new ListViewItem(new string[] { mv.DateTime.ToShortDateString(), mv.Value }));
            }
        }
    }
}
