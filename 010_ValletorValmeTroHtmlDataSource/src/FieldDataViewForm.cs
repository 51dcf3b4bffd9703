using System.Collections.Generic;
using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Shows the values a field takes from the sample page.
	/// </summary>
	public class FieldDataViewForm : Form
	{
		public FieldDataViewForm(List<string> values)
		{
			ListBox lbValues = new ListBox();
			if (values != null) {
				foreach (string v in values)
					lbValues.Items.Add(v);
			}
			Dialogs.Layout(this, "字段数据", lbValues, false);
			Width = 600;
		}
	}
}
