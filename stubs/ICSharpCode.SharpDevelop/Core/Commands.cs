// Stands in for SharpDevelop: ICSharpCode.Core commands (ICommand, AbstractCommand, AbstractMenuCommand),
// which menu and toolbar items create from their "class" attribute and run with their owner set.
using System;

namespace ICSharpCode.Core
{
	public interface ICommand
	{
		object Owner { get; set; }
		void Run();
	}

	public abstract class AbstractCommand : ICommand
	{
		public virtual object Owner { get; set; }

		public abstract void Run();
	}

	public abstract class AbstractMenuCommand : AbstractCommand
	{
	}
}
