using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Lists the URLs a template expands to.
	/// </summary>
	public class UrlTestForm : Form
	{
		public UrlTestForm(UrlParser parser)
		{
			ListBox lbUrls = new ListBox();
			try {
				foreach (List<string> url in parser.GetAllUrl(new ThreadContext()))
					lbUrls.Items.Add(url[0]);
			} catch (Exception ex) {
				lbUrls.Items.Add(ex.Message);
			}
			Dialogs.Layout(this, parser.Url, lbUrls, false);
			Width = 600;
		}
	}
}
