using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 网站设置：网站的文字设置项，以及栏目列表（每行“名称|入口地址|关键词”）。
	/// </summary>
	public class SiteConfigForm : Form
	{
		private readonly Dictionary<FieldInfo, TextBox> fields = new Dictionary<FieldInfo, TextBox>();
		private readonly TextBox txtColumns = new TextBox();
		private SiteConfig site;

		public SiteConfigForm(SiteConfig site)
		{
			this.site = site;
			Text = "网站设置";
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			int y = 10;
			foreach (FieldInfo field in typeof(CollectorSite).GetFields())
			{
				if (field.FieldType != typeof(string))
					continue;
				Controls.Add(new Label { Text = field.Name, Location = new Point(10, y + 3), Width = 110 });
				TextBox box = new TextBox { Name = "txt" + field.Name, Location = new Point(125, y), Width = 380, Text = (string)field.GetValue(site) };
				Controls.Add(box);
				fields[field] = box;
				y += 27;
			}
			Controls.Add(new Label { Text = "栏目（名称|入口地址|关键词）", Location = new Point(10, y + 3), Width = 300 });
			txtColumns.Name = "txtColumns";
			txtColumns.Multiline = true;
			txtColumns.ScrollBars = ScrollBars.Both;
			txtColumns.Location = new Point(10, y + 25);
			txtColumns.Size = new Size(495, 100);
			StringBuilder sb = new StringBuilder();
			foreach (SiteColumn column in site.Columns)
			{
				ColumnConfig config = column.LoadConfig(site);
				sb.AppendLine(column.Name + "|" + (config == null ? "" : config.EntryUrl) + "|" + (config == null ? "" : config.Keywords));
			}
			txtColumns.Text = sb.ToString();
			Controls.Add(txtColumns);
			y += 135;
			Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(345, y) };
			Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(430, y) };
			btnOK.Click += btnOK_Click;
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(515, y + 35);
		}

		public SiteConfig SiteConfig
		{
			get { return site; }
		}

		void btnOK_Click(object sender, EventArgs e)
		{
			foreach (var pair in fields)
			{
				pair.Key.SetValue(site, pair.Value.Text);
			}
			if (string.IsNullOrEmpty(site.Name))
			{
				MessageBox.Show("请填写网站名称（Name）。", Text);
				return;
			}
			var columns = new List<SiteColumn>();
			foreach (string line in txtColumns.Lines)
			{
				string[] parts = line.Split('|');
				if (parts[0].Trim() == "")
					continue;
				SiteColumn column = site.Columns.Find(c => c.Name == parts[0].Trim()) ?? new SiteColumn
				{
					Id = site.ID.ToString("N") + "_" + (columns.Count + 1),
					Name = parts[0].Trim()
				};
				column.Domain = site.Name;
				column.ConfigLocation = Path.Combine(CollectorSetting.SiteFolder, "column_" + column.Id + ".config");
				ColumnConfig config = column.LoadConfig(site) ?? new ColumnConfig { ColumnName = column.Name, ColumnID = column.Id };
				config.EntryUrl = parts.Length > 1 ? parts[1].Trim() : "";
				config.Keywords = parts.Length > 2 ? parts[2].Trim() : "";
				Directory.CreateDirectory(CollectorSetting.SiteFolder);
				using (StreamWriter sw = new StreamWriter(column.ConfigLocation, false, Encoding.UTF8))
				{
					new XmlSerializer(typeof(ColumnConfig)).Serialize(sw, config);
				}
				columns.Add(column);
			}
			site.Columns = columns;
			DialogResult = DialogResult.OK;
		}
	}
}
