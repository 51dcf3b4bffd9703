/*
 * Removes the owning task from the workspace once the user confirms, detaching it from the folder
 * that holds it.
 */
using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// Description of Core.RemoveTaskCommand.
    /// </summary>
    public class RemoveTaskCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            Task task = this.Owner as Task;
            if( task != null )
			{
				if(MessageService.AskQuestion(StringParser.Parse("${res:_ValmeTro.Core.Messages.AskQuestion.RemoveTask}"),
				                              StringParser.Parse("${res:_ValmeTro.Workspace.Message.Confirm}")))
				{
					// The parent folder is read from the task and passed with it to the shared
					// workspace instance.
					IFolder pf = task.Parent;
					Workspace.Instance.removeNode(pf, task);
				}
			}
        }
    }
}
