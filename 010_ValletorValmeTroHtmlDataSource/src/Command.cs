/*
 * Menu commands that manage a workspace tree of HTML pages and their blocks. Each command reads
 * its Owner and acts only when Owner casts to the expected folder, page or block. It then asks the
 * user through a dialog and updates both the model object and its workspace node. Adding attaches
 * a child and then adds a node under its parent, renaming sets Name and refreshes the node, and
 * removing confirms first and then removes the node from its parent.
 */
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;
using Lorveto.RapidDevelopSuit.Utilities;

namespace Valletor.ValmeTro.HtmlDataSource
{
	public class NewPageCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			
			SelectPageTypeForm form = new SelectPageTypeForm();
			// Nothing is added unless the form closes with OK.
			if( form.ShowDialog() == DialogResult.OK )
			{
				HtmlPage page = form.Page;
				
				IFolder folder = this.Owner as IFolder; 
				// If the owner isn't a folder, the page built by the form is not added anywhere.
				if( folder != null )
				{
					folder.addChild(page);
					Workspace.Instance.addNode(folder, page);
				}	
			}
		}
		
	}
	
	public class ImportPageCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			// Several files may be chosen, and each one is read as a serialized HtmlContentPage
			// and added on its own.
			dialog.Multiselect = true;
			if( dialog.ShowDialog() == DialogResult.OK )
			{
				IFolder folder = this.Owner as IFolder;
				foreach( string path in dialog.FileNames )
				{
					// Any exception while reading or adding one file is swallowed, so the loop
					// goes on to the next path and the user sees no message.
					try
					{
						HtmlContentPage page = XmlSerializationHelper.DeserializeObject<HtmlContentPage>(path);
						folder.addChild(page);
						Workspace.Instance.addNode(folder, page);
					}
					catch
					{
						
					}
				}
			}			
		}
	}
	
	public class RenamePageCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			HtmlPage page = this.Owner as HtmlPage;
			if( page != null )
			{
				string result = MessageService.ShowInputBox(StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"), StringParser.Parse("${res:_ValmeTro.HtmlDataSource.Messages.ShowInputBox.RenamePage.Info}"), page.Name);
				// A null result leaves the name unchanged. Any other string, even an empty one,
				// becomes the new name before the node is refreshed.
				if( result != null )
				{
					page.Name = result;
					Workspace.Instance.refreshNode(page);
				}
			}
		}
	}
	
	public class RemovePageCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			HtmlPage page = this.Owner as HtmlPage;
			if( page != null )
			{
				// The node is removed only after the user confirms, and the page's own Parent is
				// passed as the node's parent.
				if( MessageService.AskQuestion(StringParser.Parse("${res:_ValmeTro.HtmlDataSource.Messages.AskQuestion.RemovePage.Question}"), 
				                               StringParser.Parse("${res:_ValmeTro.Workspace.Message.Confirm}")) )
				{
					Workspace.Instance.removeNode( page.Parent, page);
				}
			}
		}
	}
	
	public class NewBlockCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			HtmlPage page = this.Owner as HtmlPage;
			if( page != null )
			{
				// The prompt starts empty. A null answer creates nothing, but an empty string
				// still creates a block with an empty name.
				string name = MessageService.ShowInputBox(StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"), StringParser.Parse("${res:_ValmeTro.Core.Messages.ShowInputBox.AddTagBlock}"), "");
				if( name != null )
				{
					// Blocks added this way are always HtmlXmlBlock instances.
					HtmlXmlBlock block = new HtmlXmlBlock();
					block.Name = name;
					page.addChild(block);
					Workspace.Instance.addNode(page, block);
				}
			}
		}
	}
	public class RenameBlockCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			HtmlBlock block = this.Owner as HtmlBlock;
			if( block != null )
			{
				string result = MessageService.ShowInputBox(StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"), StringParser.Parse("${res:_ValmeTro.HtmlDataSource.Messages.ShowInputBox.RenameBlock.Info}"), block.Name);
				if( result != null )
				{
					block.Name = result;
					Workspace.Instance.refreshNode(block);
				}
			}
		}
	}
	public class RemoveBlockCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			HtmlBlock block = this.Owner as HtmlBlock;
			if( block != null )
			{
				if( MessageService.AskQuestion( StringParser.Parse("${res:_ValmeTro.HtmlDataSource.Messages.AskQuestion.RemoveBlock.Question}"), 
				                               StringParser.Parse("${res:_ValmeTro.Workspace.Message.Confirm}")) )
				{
					Workspace.Instance.removeNode(block.Parent, block);
				}
			}
		}
	}
	
	public class PageGetDataCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			HtmlPage page = this.Owner as HtmlPage;
			if( page != null )
			{
				page.GetData();
 			}
		}
	}
}
