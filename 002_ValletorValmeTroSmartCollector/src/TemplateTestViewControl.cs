using System;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.SmartCollector.NET;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 模板测试：取所选文档模板的示例地址（可改），看地址是否匹配模板，以及过滤后的正文。
	/// 页面参数（站点、cookie、编码、浏览器标识）在 PageValueTestForm 中设定并保存。
	/// </summary>
	public class TemplateTestViewControl : UserControl
	{
		private readonly ToolStrip toolStrip = new ToolStrip();
		private readonly ToolStripComboBox cbTemplates = new ToolStripComboBox { Name = "cbTemplates", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly ToolStripTextBox txtUrl = new ToolStripTextBox { Name = "txtUrl", Width = 300 };
		private readonly TextBox txtResult = new TextBox { Name = "txtResult", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, ReadOnly = true };

		public TemplateTestViewControl()
		{
			toolStrip.Items.Add(cbTemplates);
			toolStrip.Items.Add(txtUrl);
			toolStrip.Items.Add(new ToolStripButton("测试", null, delegate { TestTemplate(); }) { Name = "btnTest" });
			toolStrip.Items.Add(new ToolStripButton("页面参数", null, delegate { EditPageValues(); }) { Name = "btnPageValues" });
			cbTemplates.SelectedIndexChanged += delegate
			{
				DocumentTemplate template = cbTemplates.SelectedItem as DocumentTemplate;
				if (template != null)
					txtUrl.Text = template.UrlSample;
			};
			Controls.Add(txtResult);
			Controls.Add(toolStrip);
		}

		/// <summary>
		/// 重新列出文档模板
		/// </summary>
		public void GetCurrentView()
		{
			cbTemplates.Items.Clear();
			foreach (DocumentTemplate template in CacheManager<DocumentTemplate>.Instance.GetAll())
				cbTemplates.Items.Add(template);
			cbTemplates.ComboBox.DisplayMember = "Name";
			if (cbTemplates.Items.Count > 0)
				cbTemplates.SelectedIndex = 0;
		}

		void EditPageValues()
		{
			PageValueTestProperty values = PageValueTestProperty.Instance;
			using (PageValueTestForm form = new PageValueTestForm())
			{
				form.SiteRoot = values.SiteRoot ?? "";
				if (form.ShowDialog() == DialogResult.OK)
				{
					values.SiteRoot = form.SiteRoot;
					values.Cookie = form.Cookie;
					values.Encoding = form.Encoding;
					values.Useragent = form.Useragent;
					values.Save();
				}
			}
		}

		public void TestTemplate()
		{
			DocumentTemplate template = cbTemplates.SelectedItem as DocumentTemplate;
			string url = txtUrl.Text.Trim();
			if (template == null || url == "")
				return;
			PageValueTestProperty values = PageValueTestProperty.Instance;
			HttpItem item = new HttpItem { URL = url, Cookie = values.Cookie };
			if (!string.IsNullOrEmpty(values.Useragent))
				item.Useragent = values.Useragent;
			ResultType status;
			string html = new HttpHelper().GetHtml(item, out status);
			txtResult.Text = "匹配模板：" + (template.Match(url) ? "是" : "否") + "\r\n状态：" + status + "\r\n\r\n"
				+ DocumentFilterManager.Filter(html, template);
		}
	}
}
