/*
 * Runs the "refresh" schema command by clicking a control named "buttonReload", searched through
 * all nested controls of the active form; url and context are not used.
 */
using System.Linq;
using System.Windows.Forms;
using System;
using HtmlDocument = System.Windows.Forms.HtmlDocument;
using System.Web;
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Online;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpShooter.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// 刷新指定浏览器的类
	/// </summary>
	public class RefreshSchemaCommand : SchemaCommand
	{
		/// <summary>
		/// 执行该搜索命令的地址
		/// </summary>
		/// <param name="url">指定该URL地址的浏览器</param>
		/// <param name="context">当前上下文</param>
		public override void Run(Uri url, UIContext context)
		{
			// Any failure, such as no active form, is swallowed and the command does nothing.
			try
			{
				var f = Form.ActiveForm.Controls.Find("buttonReload", true).FirstOrDefault() as IButtonControl;
				if (f != null)
					f.PerformClick();
			}
			catch
			{ }
		}

		public override string Schema
		{
			get { return "refresh"; }
		}
	}
}
