// Stands in for SharpDevelop: ICSharpCode.SharpDevelop.Project (solution events).
using System;

namespace ICSharpCode.SharpDevelop.Project
{
	public class SolutionEventArgs : EventArgs
	{
	}

	/// <summary>The project service's solution events; this host opens no solutions, so they are not raised.</summary>
	public static class ProjectService
	{
		public static event EventHandler<SolutionEventArgs> SolutionClosed;
	}
}
