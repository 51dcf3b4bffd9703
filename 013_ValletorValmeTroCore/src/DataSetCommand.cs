/*
 * Menu commands for a workspace tree of data sets, tables and columns. Each Run casts its Owner to
 * the node type it acts on and does nothing if the cast fails. Saving writes the whole data set as
 * XML to a file the user picks. The other commands prompt the user, change the model, and then
 * have the Workspace singleton add, remove or refresh the tree node so the view matches.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using Valletor.ValmeTro.Nface;
using ICSharpCode.Core;
namespace Valletor.ValmeTro.Core
{
	public class SaveDataSetCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			// Because Owner is cast with "as", this command does nothing when attached to any
			// other kind of node.
			DataSetManager ds = this.Owner as DataSetManager;
			if (ds != null){
				System.Windows.Forms.SaveFileDialog save = new System.Windows.Forms.SaveFileDialog();
				// The extension is given without a dot, and the dialog adds ".xml" when the typed
				// name has none.
				save.DefaultExt = "xml";
				if (save.ShowDialog() == System.Windows.Forms.DialogResult.OK){
					if (save.FileName != null){
						ds.DataSet.WriteXml(save.FileName);
					}
				}
			}
		}
	}
	
	public class NewTableCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			DataSetManager ds = this.Owner as DataSetManager;
			if (ds != null){
				String name = MessageService.ShowInputBox(
					StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"),
					StringParser.Parse("${res:_ValmeTro.Core.Messages.ShowInputBox.NewTable}"), "Table");
				// A null result is treated as a cancel, so no table is added.
				if(name != null){
					Table table = ds.AddTable(name);
					Workspace.Instance.addNode(ds, table);
				}
			}
		}
	}
	
	public class RemoveTableCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			Table table = this.Owner as Table;
			if(table != null){
				if(MessageService.AskQuestion(
					StringParser.Parse("${res:_ValmeTro.Core.Messages.AskQuestion.RemoveTable}"),
					StringParser.Parse("${res:_ValmeTro.Workspace.Message.Confirm}"))){
						// The parent is read before removal because removeNode needs the folder
						// that holds the table.
						IFolder folder = table.Parent;
						Workspace.Instance.removeNode(folder, table);
					}
			}
		}
	}
	
	#region TableCommand
	
	public class RenameTableCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			Table table = this.Owner as Table;
			if(table != null){
				string name = MessageService.ShowInputBox(
					StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"),
					StringParser.Parse("${res:_ValmeTro.Core.Messages.ShowInputBox.NewTable}"),
					table.Name);
				if(name != null){
					// The model name is set first, so the refresh redraws the node with the new
					// name.
					table.Name = name;
					Workspace.Instance.refreshNode(table);
				}
			}
		}
	}
	#endregion
	
	#region ColumnCommand
	
	public class RenameColumnCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			Column column = this.Owner as Column;
			if(column != null){
				string name = MessageService.ShowInputBox(
					StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"),
					StringParser.Parse("${res:_ValmeTro.Core.Messages.ShowInputBox.NewColumn}"),
					column.Name);
				if(name != null){
					// The old name is passed in, and the column is located by it; on false nothing
					// is refreshed and an error is shown.
					if( (column.Parent as Table).ColumnRename(column.Name, name)){
						Workspace.Instance.refreshNode(column);
					}else{
						MessageService.ShowMessage(StringParser.Parse("${res:_ValmeTro.Core.Messages.Show.ModifyColumnError}"));
					}
				}
			}
		}
	}
	
	#endregion
}
