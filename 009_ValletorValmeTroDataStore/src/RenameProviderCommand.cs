/*
 * A menu command that asks for a new name for the owning data store provider, with the current
 * name prefilled, then applies it and refreshes the provider's workspace node. Other owners are
 * ignored.
 */
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.DataStore
{
	public class RenameProviderCommand:AbstractMenuCommand
	{
		public override void Run()
		{
			DataStoreProvider  provider = this.Owner as DataStoreProvider;
			
			if(provider!=null){
				
				string name= MessageService.ShowInputBox(StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"),
				                                         StringParser.Parse("${res:_ValmeTro.DataStore.Messages.ShowInputBox.RenameProvider.Info}"),
				                                         provider.Name );
				// A null result leaves the name and node untouched, but an empty string is still
				// applied.
				if(name !=null){
					provider.Name = name;
					
					Workspace.Instance.refreshNode(provider);
				}
				
				
				
			}
		}
	}
}
