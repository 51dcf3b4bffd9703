/*
 * Menu command that shows the start page in a browser pane, reusing one that is already open.
 * Existing panes are found by the start URL stored in their HtmlViewPane.Tag, so every new pane
 * gets that tag. On the first run it also subscribes to the solution-closed event so the start
 * page returns after a solution closes.
 */
using System;
using Valletor.ValmeTro.Core;

using ICSharpCode.Core;

using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.BrowserDisplayBinding;
namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 显示起始页
	/// </summary>
	public class ShowStartPageCommand : AbstractMenuCommand
	{
		static bool isFirstStartPage = true;
		public override void Run()
		{
			foreach (IViewContent view in WorkbenchSingleton.Workbench.ViewContentCollection)
			{
				BrowserPane pane = view as BrowserPane;
				// Matching uses the Tag set below rather than the current address, so a start pane
				// that has navigated elsewhere is still found and sent back to the start URL.
				if (pane != null && pane.HtmlViewPane.Tag as string == StartPageUrl)
				{
					pane.WorkbenchWindow.SelectWindow();
					pane.Navigate(StartPageUrl);
					return;
				}
			}
			// The static flag makes the subscription happen once per process, so each solution
			// close runs the handler only once.
			if (isFirstStartPage)
			{
				isFirstStartPage = false;
				ProjectService.SolutionClosed += onsolutionclose;
			}
			BrowserPane startPage = new BrowserPane(new Uri(StartPageUrl)) { TitleName = "起始页" };
			startPage.HtmlViewPane.Tag = StartPageUrl;
			WorkbenchSingleton.Workbench.ShowView(startPage);
		}

		public const string StartPageUrl = "startpage://start/";
		/// <summary>
		/// Shared static handler: shows the start page again when a solution closes.
		/// </summary>
		static EventHandler<ICSharpCode.SharpDevelop.Project.SolutionEventArgs>  onsolutionclose = (sender, e) =>
			{
				new ShowStartPageCommand().Run();
			};
	}
}
