/*
 * Localizes a WinForms control tree in place by running each visible text through
 * StringParser.Parse. It walks child controls recursively and also translates context-menu items
 * and ListView column headers. Menu items are handled recursively through their drop-down items.
 */
using System.Windows.Forms;
using HtmlAgilityPack;
using ICSharpCode.Core;
using System.Web;

namespace Valletor.ValmeTro.Core
{
	/// <summary>
	/// 语言资源翻译
	/// </summary>
	public class ResourceTranslateService
	{
		private ResourceTranslateService()
		{
		}
		
		public static void Translate(Control ctl)
		{
			try {
				// A parse failure is swallowed, so one bad text does not stop the walk over the
				// rest of the tree.
				ctl.Text = StringParser.Parse(ctl.Text);
			} catch {
				
			}
			if (ctl is ContextMenuStrip) {
				foreach (ToolStripItem item in (ctl as ContextMenuStrip).Items) {
					if (item is ToolStripMenuItem) {
						Translate((ToolStripMenuItem)item);
					}
				}
			}
			
			if (ctl is ListView) {
				foreach (ColumnHeader column in (ctl as ListView).Columns) {
					column.Text = StringParser.Parse(column.Text);
				}
			}
			
			foreach (Control subctl in ctl.Controls) {
				Translate(subctl);
			}
		}
		
		public static void Translate(ToolStripMenuItem item)
		{
			item.Text = StringParser.Parse(item.Text);
			// Only ToolStripMenuItem entries are recursed into; separators and other item types
			// keep their text.
			if (item.DropDownItems.Count > 0) {
				foreach (ToolStripItem subitem in item.DropDownItems) {
					if (subitem is ToolStripMenuItem) {
						Translate((ToolStripMenuItem)subitem);
					}
				}
			}
		}
	}
}
