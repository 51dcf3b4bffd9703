// Stands in for SharpDevelop: ICSharpCode.Core commands (ICommand, AbstractCommand, AbstractMenuCommand),
// which menu and toolbar items create from their "class" attribute and run with their owner set.
using System;

namespace ICSharpCode.Core
{
	public interface ICommand
	{
		object Owner { get; set; }
		void Run();
		event EventHandler OwnerChanged;
	}

	public interface IMenuCommand : ICommand
	{
		bool IsEnabled { get; set; }
	}

	public abstract class AbstractCommand : ICommand
	{
		object owner;

		public virtual object Owner {
			get { return owner; }
			set {
				owner = value;
				if (OwnerChanged != null) OwnerChanged(this, EventArgs.Empty);
			}
		}

		public abstract void Run();

		public event EventHandler OwnerChanged;
	}

	public abstract class AbstractMenuCommand : AbstractCommand, IMenuCommand
	{
		bool isEnabled = true;

		public virtual bool IsEnabled {
			get { return isEnabled; }
			set { isEnabled = value; }
		}
	}
}
