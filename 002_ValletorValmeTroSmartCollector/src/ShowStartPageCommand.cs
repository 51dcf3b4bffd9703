using System;
using Valletor.ValmeTro.Core;

using ICSharpCode.Core;

using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Gui;
namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 显示起始页
	/// </summary>
	public class ShowStartPageCommand : AbstractMenuCommand
	{
		/// <summary>
		/// Starts true for the whole process because it is static.
		/// </summary>
		static bool isFirstStartPage = true;
		public override void Run()
		{
		}
		/// <summary>
		/// Shared static handler; it currently does nothing when a solution closes.
		/// </summary>
		static EventHandler<ICSharpCode.SharpDevelop.Project.SolutionEventArgs>  onsolutionclose = (sender, e) =>
			{
			};
	}
}
