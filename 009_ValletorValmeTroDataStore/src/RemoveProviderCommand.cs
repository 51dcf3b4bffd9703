/*
 * A menu command that asks the user to confirm and then removes the owning data store provider
 * from its parent folder in the workspace. Other owners are ignored.
 */
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.DataStore
{
	public class RemoveProviderCommand:AbstractMenuCommand
	{
		public override void Run()
		{
			DataStoreProvider  provider = this.Owner as DataStoreProvider;
			if(provider!=null){
				
				if( MessageService.AskQuestion(StringParser.Parse("${res:_ValmeTro.DataStore.Messages.AskQuestion.DeleteProvider.Question}"),
				                              StringParser.Parse("${res:_ValmeTro.Workspace.Message.Confirm}"))){
					
					IFolder folder= provider.Parent;
					
					Workspace.Instance.removeNode(folder, provider);
				}
			}
		}
	}
}
