/*
 * Adds a new task to the workspace that owns the menu command, after prompting for its name with
 * Task as the suggested default.
 */
using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
	/// <summary>
	/// Description of NewTaskCommand.
	/// </summary>
	public class NewTaskCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			Workspace _workspace = this.Owner as Workspace;
			if(_workspace != null)
			{
				string taskName = MessageService.ShowInputBox(StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"),
				                                              StringParser.Parse("${res:_ValmeTro.Core.Messages.ShowInputBox.AddTask}"),
				                                              "Task");
                // A null name skips creation, so the workspace is left unchanged.
                if(taskName != null)
				{
					Task task = new Task(taskName);
					_workspace.addChild(task);
					_workspace.addNode(_workspace, task);
				}
			}
		}
	}
}
