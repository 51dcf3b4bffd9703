// Stands in for SharpDevelop: ICSharpCode.SharpDevelop.Project (solution events).
using System;

namespace ICSharpCode.SharpDevelop.Project
{
	public class SolutionEventArgs : EventArgs
	{
	}
}
