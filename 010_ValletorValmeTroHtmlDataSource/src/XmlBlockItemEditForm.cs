/*
 * A WinForms dialog for editing one HtmlXmlBlockItem: its field name, key flag, main XPath, backup
 * XPaths, the kind of value taken from a node, and an ordered list of string processors. The
 * constructor copies the item into the controls, builds the processor menu from the factory, and
 * fills the field-name list from the task table named by tableName. GetItem builds a new item from
 * the controls. OK checks the field name, adds a missing column to the table and workspace, then
 * raises OnConfirmEdit with that item and the index given at construction. TopMost is switched off
 * while each child dialog is open and switched back on afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.Core;
using HtmlAgilityPack;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	public class XmlBlockItemEditForm : Form
	{
		/// <summary>
		/// Holds the item passed to the constructor; BtnOKClick replaces it with the item that
		/// GetItem builds.
		/// </summary>
		private HtmlXmlBlockItem item;
		public HtmlXmlBlockItem Item
		{
			get { return item; }
			set { item = value; }
		}

		private Table currentTable;
		public event ConfirmEditHandler OnConfirmEdit;
		
		/// <summary>
		/// Not used by this form; it is handed back unchanged through OnConfirmEdit so the caller
		/// can tell which entry was edited.
		/// </summary>
		private int selectedIndex = -1;
		/// <summary>
		/// blockContent, rootPath and isXml are used only by the Test button, as the input for
		/// GetFieldData.
		/// </summary>
		private string blockContent;
		private string rootPath;
		private bool isXml;
		private HtmlPage page;
		
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListBox lbBackupXPath;
		private System.Windows.Forms.Button btnRemoveBackup;
		private System.Windows.Forms.Button btnEditBackup;
		private System.Windows.Forms.Button btnAddBackup;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.RadioButton rbValueTypeOuterXml;
		private System.Windows.Forms.RadioButton rbValueTypeOuterText;
		private System.Windows.Forms.RadioButton rbValueTypeInnerXml;
		private System.Windows.Forms.RadioButton rbValueTypeInnerText;
		private System.Windows.Forms.RadioButton rbValueTypeValue;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnRemoveProcessor;
		private System.Windows.Forms.Button btnMoveDown;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.Button btnEditProcessor;
		private System.Windows.Forms.ListBox lbProcessors;
		private System.Windows.Forms.ContextMenuStrip cmProcessor;
		private System.Windows.Forms.ContextMenuStrip cmFilter;
		private System.Windows.Forms.Button btnSelectProcessor;
		private System.Windows.Forms.Button btnSelectFilter;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cbFieldName;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtXPath;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox cbIsKey;
		private System.Windows.Forms.GroupBox groupBox3;
				
		public XmlBlockItemEditForm(HtmlXmlBlockItem item,HtmlPage page,string blockContent,
			string rootPath,int selectedIndex,
			string tableName,bool isXml)
		{
			this.page = page;
			this.item = item;
			this.isXml = isXml;
			this.selectedIndex = selectedIndex;
			this.blockContent = blockContent;
			this.rootPath = rootPath;
			
			InitializeComponent();

			#region 翻译控件文本
			try {
				// Any exception is swallowed, so the dialog still opens, but the controls may keep
				// their ${res:...} texts.
				ResourceTranslateService.Translate(this);
			} catch {
			}
			#endregion
			
			// Each processor registered in the factory becomes one context-menu entry, and its Tag
			// holds that processor for cmMenuClick.
			foreach(IStringProcessor proc in Valletor.ValmeTro.Core.StringProcesserFactory.Instance.Processers.Values)
			{
				ToolStripItem menuItem = this.cmProcessor.Items.Add(proc.ID);
				menuItem.Tag =proc as IStringProcessor;
				menuItem.Click += new System.EventHandler(this.cmMenuClick);
			}


			Task task = page.GetParent<Task>();
			
			//显示备用XPath
			this.lbBackupXPath.Items.Clear();
			foreach(string s in item.BackupXpath)
			{
				this.lbBackupXPath.Items.Add(s);	
			}
			
			//显示字段名称
			this.cbFieldName.Items.Clear();
			// currentTable is null when the task has no table with this name; the field list then
			// stays empty and OK skips adding a column.
			currentTable = task.DataSet[tableName];
			if(currentTable!=null)
			{
				foreach(Column column in currentTable.Columns)
				{
					this.cbFieldName.Items.Add(column.Name);
				}
			}
			#region 类型
			// Any value type not listed here falls back to the Value option.
			switch(item.ValueType)
			{
				case XPathValueType.Value:
					this.rbValueTypeValue.Checked = true;
					break;
				case XPathValueType.InnerText:
					this.rbValueTypeInnerText.Checked = true;
					break;
				case XPathValueType.OuterText:
					this.rbValueTypeOuterText.Checked = true;
					break;
				case XPathValueType.InnerXml:
					this.rbValueTypeInnerXml.Checked = true;
					break;
				case XPathValueType.OuterXml:
					this.rbValueTypeOuterXml.Checked = true;
					break;
				default:
					this.rbValueTypeValue.Checked = true;
					break;
			}
			#endregion
			this.cbFieldName.Text = item.Fieldname;
			this.txtFilter.Text = item.Filter;
			// The checkbox shows the inverse of IsKey, and GetItem inverts it back, so the two
			// lines must change together; for example, IsKey false shows the box checked.
			this.cbIsKey.Checked = !item.IsKey;			
			this.txtXPath.Text = item.Xpath;
			
			// Each entry is the stored "ID|serialized" text, the same form that cmMenuClick and
			// BtnEditProcessorClick write.
			foreach(string s in item.ProcessorTextList)
			{
				this.lbProcessors.Items.Add(s);
			}
		}
		
		void cmMenuClick(object sender, System.EventArgs e)
		{
			// The menu's processor is not edited itself; a new instance is edited, and it is added
			// only when Edit returns true.
			IStringProcessor sourceprocessor = ((ToolStripMenuItem)sender).Tag as IStringProcessor;
			if(sourceprocessor!=null) {
				TopMost  = false;
				IStringProcessor processor = sourceprocessor.NewInstance();
				if(processor.Edit()) {
					this.lbProcessors.Items.Add(processor.ID+"|"+processor.Serialize());
				}
				TopMost  = true;					
			}
		}
		
		/// <summary>
		/// Always returns a new item, with ProcessorList set to null and both lists rebuilt from
		/// the list boxes. If no radio button is checked, ValueType keeps the new item's default.
		/// </summary>
		public HtmlXmlBlockItem GetItem()
		{
			HtmlXmlBlockItem item = new HtmlXmlBlockItem();
			item.Fieldname = this.cbFieldName.Text;
			item.Filter = this.txtFilter.Text;
			item.IsKey = !this.cbIsKey.Checked;
			item.Xpath = this.txtXPath.Text;
			item.ProcessorList = null;
			item.ProcessorTextList.Clear();
			item.BackupXpath.Clear();
			
			for(int i=0;i<this.lbBackupXPath.Items.Count;i++)
			{
				item.BackupXpath.Add(this.lbBackupXPath.Items[i].ToString());
			}
			
			#region 取值方式
			if(this.rbValueTypeValue.Checked)
			{
				item.ValueType = XPathValueType.Value;	
			}
			else if(this.rbValueTypeInnerText.Checked)
			{
				item.ValueType = XPathValueType.InnerText;	
			}
			else if(this.rbValueTypeInnerXml.Checked)
			{
				item.ValueType = XPathValueType.InnerXml;	
			}
			
			else if(this.rbValueTypeOuterText.Checked)
			{
				item.ValueType = XPathValueType.OuterText;	
			}
			else if(this.rbValueTypeOuterXml.Checked)
			{
				item.ValueType = XPathValueType.OuterXml;	
			}

			#endregion
			foreach(object o in this.lbProcessors.Items)
			{
				item.ProcessorTextList.Add(o.ToString());
			}
			return item;
		}
		
		void BtnOKClick(object sender, EventArgs e)
		{
			// A blank or whitespace-only name shows a message and keeps the dialog open.
			if(this.cbFieldName.Text.Trim()=="")
			{
				MessageBox.Show(this,"字段名称不能为空!","提示");
				this.cbFieldName.Focus();
			}
			else
			{
				if(currentTable!=null)
				{
					// The lookup uses the untrimmed text; a name with no matching column gets a
					// new column in both the table and the workspace tree.
					Column column = currentTable[this.cbFieldName.Text];
					if(column==null)
					{
						column = new Column();
						column.Name = this.cbFieldName.Text;
						currentTable.addChild(column);
						Workspace.Instance.addNode(currentTable,column);
					}
				}
				
				// Item is replaced before the event fires, so the handler receives the newly built
				// item.
				Item = GetItem();
				if(OnConfirmEdit!=null)
				{
					OnConfirmEdit(this.item,this.selectedIndex);
				}
				Close();	
			}			
		}
		
		void BtnSelectProcessorMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Opens the processor menu at the mouse position, measured relative to the button.
			this.cmProcessor.Show(btnSelectProcessor,e.Location);
		}
		
		void BtnEditProcessorClick(object sender, System.EventArgs e)
		{
			if(this.lbProcessors.SelectedIndex>=0)
			{
				TopMost  = false;
				// The factory rebuilds a processor from the stored "ID|serialized" text; if it
				// returns null, nothing changes.
				IStringProcessor processor = StringProcesserFactory.Instance.GetProcessorByContent(this.lbProcessors.Items[this.lbProcessors.SelectedIndex].ToString());
				if(processor != null)
				{
					if(processor.Edit())
					{
						this.lbProcessors.Items[this.lbProcessors.SelectedIndex] = processor.ID+"|"+processor.Serialize();
					}
				}
				TopMost  = true;
			}
		}
		
		void BtnMoveUpClick(object sender, System.EventArgs e)
		{
			// Swaps the entry with the one above it and moves the selection with it. For example,
			// with A,B,C and C selected (index 2), the list becomes A,C,B with index 1 selected.
			// Index 0 cannot move up.
			if(this.lbProcessors.SelectedIndex>0)
			{
				string text = this.lbProcessors.Items[this.lbProcessors.SelectedIndex-1].ToString();
				this.lbProcessors.Items[this.lbProcessors.SelectedIndex-1] = this.lbProcessors.Items[this.lbProcessors.SelectedIndex];
				this.lbProcessors.Items[this.lbProcessors.SelectedIndex] = text;
				this.lbProcessors.SelectedIndex -=1;
			}
		}
		
		void BtnMoveDownClick(object sender, System.EventArgs e)
		{
			// The last entry, at Count-1, cannot move down; otherwise the entry is swapped with
			// the next one.
			if(this.lbProcessors.SelectedIndex>=0&&this.lbProcessors.SelectedIndex<this.lbProcessors.Items.Count-1)
			{
				string text = this.lbProcessors.Items[this.lbProcessors.SelectedIndex+1].ToString();
				this.lbProcessors.Items[this.lbProcessors.SelectedIndex+1] = this.lbProcessors.Items[this.lbProcessors.SelectedIndex];
				this.lbProcessors.Items[this.lbProcessors.SelectedIndex] = text;
				this.lbProcessors.SelectedIndex+=1;
			}
		}
		
		void BtnRemoveProcessorClick(object sender, System.EventArgs e)
		{
			if(this.lbProcessors.SelectedIndex>=0)
			{
				this.lbProcessors.Items.RemoveAt(this.lbProcessors.SelectedIndex);
			}
		}
		
		void BtnCancelClick(object sender, System.EventArgs e)
		{
			Close();
		}
		
		void BtnTestClick(object sender, System.EventArgs e)
		{
			// The test uses the current control values, even if they have not been confirmed with
			// OK.
			HtmlXmlBlockItem item = GetItem();
			ThreadContext context = new ThreadContext();
			// The page's SampleUrl is the only context parameter passed to GetFieldData.
			context.Parameters.Add(page.SampleUrl);
			
			FieldDataViewForm viewForm= new FieldDataViewForm(item.GetFieldData(blockContent,rootPath,isXml,context));
			this.TopMost = false;
			viewForm.ShowDialog();			
			this.TopMost = true;
		}
		
		void BtnAddBackupClick(object sender, System.EventArgs e)
		{
			this.TopMost =false;
			// A null result means the input box was cancelled; an empty string is still added.
			string xpath = MessageService.ShowInputBox(StringParser.Parse("${res:_ValmeTro.HtmlDataSource.Messages.ShowInputBox.AddBackupXpath}"),
			                                           StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"),
			                                           "");
			this.TopMost = true;
			if(xpath!=null)
			{
				lbBackupXPath.Items.Add(xpath);
			}
		}
		
		void BtnEditBackupClick(object sender, System.EventArgs e)
		{
			if(this.lbBackupXPath.SelectedIndex>=0)
			{
				this.TopMost =false;
				string xpath = MessageService.ShowInputBox(StringParser.Parse("${res:_ValmeTro.HtmlDataSource.Messages.ShowInputBox.AddBackupXpath}"),
				                                           StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"),
				                                           this.lbBackupXPath.Items[this.lbBackupXPath.SelectedIndex].ToString());
				this.TopMost = true;
				if(xpath!=null)
				{
					this.lbBackupXPath.Items[this.lbBackupXPath.SelectedIndex] = xpath;
				}
			}
		}
		
		void BtnRemoveBackupClick(object sender, System.EventArgs e)
		{
			if(this.lbBackupXPath.SelectedIndex>=0)
			{
				this.TopMost =false;
				// The confirmation text is the resource string formatted with the selected XPath.
				if(
                   MessageService.AskQuestion( string.Format( StringParser.Parse("${res:_ValmeTro.HtmlDataSource.Messages.AskQuestion.DeleteBackupXpath}"),
				                              this.lbBackupXPath.Items[this.lbBackupXPath.SelectedIndex].ToString()),
				                              StringParser.Parse("${res:_ValmeTro.Workspace.Message.Confirm}"))
                  )
				{
					// Removes the first entry equal to the selected text.
					this.lbBackupXPath.Items.Remove(this.lbBackupXPath.SelectedItem);
				}
				this.TopMost = true;
			}
		}
		
		void btnSelectProcessor_Click(object sender, System.EventArgs e)
		{
			
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnRemoveBackup = new System.Windows.Forms.Button();
			this.btnEditBackup = new System.Windows.Forms.Button();
			this.btnAddBackup = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lbBackupXPath = new System.Windows.Forms.ListBox();
			this.rbValueTypeOuterXml = new System.Windows.Forms.RadioButton();
			this.rbValueTypeOuterText = new System.Windows.Forms.RadioButton();
			this.rbValueTypeInnerXml = new System.Windows.Forms.RadioButton();
			this.rbValueTypeInnerText = new System.Windows.Forms.RadioButton();
			this.rbValueTypeValue = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.btnRemoveProcessor = new System.Windows.Forms.Button();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.btnEditProcessor = new System.Windows.Forms.Button();
			this.lbProcessors = new System.Windows.Forms.ListBox();
			this.btnSelectProcessor = new System.Windows.Forms.Button();
			this.btnSelectFilter = new System.Windows.Forms.Button();
			this.cbIsKey = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.txtXPath = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cbFieldName = new System.Windows.Forms.ComboBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.cmFilter = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmProcessor = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.btnTest = new System.Windows.Forms.Button();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.btnRemoveBackup);
			this.groupBox3.Controls.Add(this.btnEditBackup);
			this.groupBox3.Controls.Add(this.btnAddBackup);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.lbBackupXPath);
			this.groupBox3.Controls.Add(this.rbValueTypeOuterXml);
			this.groupBox3.Controls.Add(this.rbValueTypeOuterText);
			this.groupBox3.Controls.Add(this.rbValueTypeInnerXml);
			this.groupBox3.Controls.Add(this.rbValueTypeInnerText);
			this.groupBox3.Controls.Add(this.rbValueTypeValue);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.btnRemoveProcessor);
			this.groupBox3.Controls.Add(this.btnMoveDown);
			this.groupBox3.Controls.Add(this.btnMoveUp);
			this.groupBox3.Controls.Add(this.btnEditProcessor);
			this.groupBox3.Controls.Add(this.lbProcessors);
			this.groupBox3.Controls.Add(this.btnSelectProcessor);
			this.groupBox3.Controls.Add(this.btnSelectFilter);
			this.groupBox3.Controls.Add(this.cbIsKey);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.txtXPath);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.txtFilter);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.cbFieldName);
			this.groupBox3.Location = new System.Drawing.Point(12, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(409, 445);
			this.groupBox3.TabIndex = 17;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.XmlBlockItemEditForm.Group1}";
			// 
			// btnRemoveBackup
			// 
			this.btnRemoveBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemoveBackup.Location = new System.Drawing.Point(329, 166);
			this.btnRemoveBackup.Name = "btnRemoveBackup";
			this.btnRemoveBackup.Size = new System.Drawing.Size(61, 23);
			this.btnRemoveBackup.TabIndex = 37;
			this.btnRemoveBackup.Text = "${res:_ValmeTro.Dialog.Remove}";
			this.btnRemoveBackup.UseVisualStyleBackColor = true;
			this.btnRemoveBackup.Click += new System.EventHandler(this.BtnRemoveBackupClick);
			// 
			// btnEditBackup
			// 
			this.btnEditBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditBackup.Location = new System.Drawing.Point(329, 137);
			this.btnEditBackup.Name = "btnEditBackup";
			this.btnEditBackup.Size = new System.Drawing.Size(61, 23);
			this.btnEditBackup.TabIndex = 36;
			this.btnEditBackup.Text = "${res:_ValmeTro.Dialog.Edit}";
			this.btnEditBackup.UseVisualStyleBackColor = true;
			this.btnEditBackup.Click += new System.EventHandler(this.BtnEditBackupClick);
			// 
			// btnAddBackup
			// 
			this.btnAddBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddBackup.Location = new System.Drawing.Point(329, 108);
			this.btnAddBackup.Name = "btnAddBackup";
			this.btnAddBackup.Size = new System.Drawing.Size(61, 23);
			this.btnAddBackup.TabIndex = 35;
			this.btnAddBackup.Text = "${res:_ValmeTro.Dialog.Add}";
			this.btnAddBackup.UseVisualStyleBackColor = true;
			this.btnAddBackup.Click += new System.EventHandler(this.BtnAddBackupClick);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(18, 108);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 23);
			this.label2.TabIndex = 33;
			this.label2.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.XmlBlockItemEditForm.Label3}";
			// 
			// lbBackupXPath
			// 
			this.lbBackupXPath.FormattingEnabled = true;
			this.lbBackupXPath.ItemHeight = 12;
			this.lbBackupXPath.Location = new System.Drawing.Point(89, 108);
			this.lbBackupXPath.Name = "lbBackupXPath";
			this.lbBackupXPath.Size = new System.Drawing.Size(233, 88);
			this.lbBackupXPath.TabIndex = 32;
			this.lbBackupXPath.DoubleClick += new System.EventHandler(this.BtnEditBackupClick);
			// 
			// rbValueTypeOuterXml
			// 
			this.rbValueTypeOuterXml.Location = new System.Drawing.Point(189, 225);
			this.rbValueTypeOuterXml.Name = "rbValueTypeOuterXml";
			this.rbValueTypeOuterXml.Size = new System.Drawing.Size(104, 24);
			this.rbValueTypeOuterXml.TabIndex = 31;
			this.rbValueTypeOuterXml.Text = "OuterXml";
			this.rbValueTypeOuterXml.UseVisualStyleBackColor = true;
			// 
			// rbValueTypeOuterText
			// 
			this.rbValueTypeOuterText.Location = new System.Drawing.Point(91, 225);
			this.rbValueTypeOuterText.Name = "rbValueTypeOuterText";
			this.rbValueTypeOuterText.Size = new System.Drawing.Size(104, 24);
			this.rbValueTypeOuterText.TabIndex = 30;
			this.rbValueTypeOuterText.Text = "OuterText";
			this.rbValueTypeOuterText.UseVisualStyleBackColor = true;
			// 
			// rbValueTypeInnerXml
			// 
			this.rbValueTypeInnerXml.Location = new System.Drawing.Point(286, 200);
			this.rbValueTypeInnerXml.Name = "rbValueTypeInnerXml";
			this.rbValueTypeInnerXml.Size = new System.Drawing.Size(104, 24);
			this.rbValueTypeInnerXml.TabIndex = 29;
			this.rbValueTypeInnerXml.Text = "InnerXml";
			this.rbValueTypeInnerXml.UseVisualStyleBackColor = true;
			// 
			// rbValueTypeInnerText
			// 
			this.rbValueTypeInnerText.Location = new System.Drawing.Point(189, 199);
			this.rbValueTypeInnerText.Name = "rbValueTypeInnerText";
			this.rbValueTypeInnerText.Size = new System.Drawing.Size(104, 24);
			this.rbValueTypeInnerText.TabIndex = 28;
			this.rbValueTypeInnerText.Text = "InnerText";
			this.rbValueTypeInnerText.UseVisualStyleBackColor = true;
			// 
			// rbValueTypeValue
			// 
			this.rbValueTypeValue.Checked = true;
			this.rbValueTypeValue.Location = new System.Drawing.Point(91, 199);
			this.rbValueTypeValue.Name = "rbValueTypeValue";
			this.rbValueTypeValue.Size = new System.Drawing.Size(104, 24);
			this.rbValueTypeValue.TabIndex = 27;
			this.rbValueTypeValue.TabStop = true;
			this.rbValueTypeValue.Text = "Value";
			this.rbValueTypeValue.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(18, 206);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 23);
			this.label1.TabIndex = 26;
			this.label1.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.XmlBlockItemEditForm.Label4}";
			// 
			// btnRemoveProcessor
			// 
			this.btnRemoveProcessor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemoveProcessor.Location = new System.Drawing.Point(329, 343);
			this.btnRemoveProcessor.Name = "btnRemoveProcessor";
			this.btnRemoveProcessor.Size = new System.Drawing.Size(61, 23);
			this.btnRemoveProcessor.TabIndex = 25;
			this.btnRemoveProcessor.Text = "${res:_ValmeTro.Dialog.Remove}";
			this.btnRemoveProcessor.UseVisualStyleBackColor = true;
			this.btnRemoveProcessor.Click += new System.EventHandler(this.BtnRemoveProcessorClick);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMoveDown.Location = new System.Drawing.Point(329, 401);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(61, 23);
			this.btnMoveDown.TabIndex = 24;
			this.btnMoveDown.Text = "${res:_ValmeTro.Dialog.MoveDown}";
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.BtnMoveDownClick);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMoveUp.Location = new System.Drawing.Point(329, 372);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(61, 23);
			this.btnMoveUp.TabIndex = 23;
			this.btnMoveUp.Text = "${res:_ValmeTro.Dialog.MoveUp}";
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.BtnMoveUpClick);
			// 
			// btnEditProcessor
			// 
			this.btnEditProcessor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditProcessor.Location = new System.Drawing.Point(329, 314);
			this.btnEditProcessor.Name = "btnEditProcessor";
			this.btnEditProcessor.Size = new System.Drawing.Size(61, 23);
			this.btnEditProcessor.TabIndex = 22;
			this.btnEditProcessor.Text = "${res:_ValmeTro.Dialog.Edit}";
			this.btnEditProcessor.UseVisualStyleBackColor = true;
			this.btnEditProcessor.Click += new System.EventHandler(this.BtnEditProcessorClick);
			// 
			// lbProcessors
			// 
			this.lbProcessors.FormattingEnabled = true;
			this.lbProcessors.ItemHeight = 12;
			this.lbProcessors.Location = new System.Drawing.Point(90, 285);
			this.lbProcessors.Name = "lbProcessors";
			this.lbProcessors.Size = new System.Drawing.Size(233, 148);
			this.lbProcessors.TabIndex = 21;
			this.lbProcessors.DoubleClick += new System.EventHandler(this.BtnEditProcessorClick);
			// 
			// btnSelectProcessor
			// 
			this.btnSelectProcessor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectProcessor.Location = new System.Drawing.Point(329, 285);
			this.btnSelectProcessor.Name = "btnSelectProcessor";
			this.btnSelectProcessor.Size = new System.Drawing.Size(61, 23);
			this.btnSelectProcessor.TabIndex = 20;
			this.btnSelectProcessor.Text = "${res:_ValmeTro.Dialog.Add}";
			this.btnSelectProcessor.UseVisualStyleBackColor = true;
			this.btnSelectProcessor.Click += new System.EventHandler(this.btnSelectProcessor_Click);
			this.btnSelectProcessor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnSelectProcessorMouseUp);
			// 
			// btnSelectFilter
			// 
			this.btnSelectFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectFilter.Location = new System.Drawing.Point(329, 253);
			this.btnSelectFilter.Name = "btnSelectFilter";
			this.btnSelectFilter.Size = new System.Drawing.Size(61, 23);
			this.btnSelectFilter.TabIndex = 19;
			this.btnSelectFilter.Text = "${res:_ValmeTro.Dialog.Select}";
			this.btnSelectFilter.UseVisualStyleBackColor = true;
			// 
			// cbIsKey
			// 
			this.cbIsKey.Checked = true;
			this.cbIsKey.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIsKey.Location = new System.Drawing.Point(17, 50);
			this.cbIsKey.Name = "cbIsKey";
			this.cbIsKey.Size = new System.Drawing.Size(99, 24);
			this.cbIsKey.TabIndex = 18;
			this.cbIsKey.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.XmlBlockItemEditForm.CheckBox1}";
			this.cbIsKey.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(18, 285);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(53, 23);
			this.label8.TabIndex = 17;
			this.label8.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.XmlBlockItemEditForm.Label6}";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(18, 258);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 23);
			this.label11.TabIndex = 15;
			this.label11.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.XmlBlockItemEditForm.Label5}";
			// 
			// txtXPath
			// 
			this.txtXPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtXPath.Location = new System.Drawing.Point(90, 80);
			this.txtXPath.Name = "txtXPath";
			this.txtXPath.Size = new System.Drawing.Size(300, 21);
			this.txtXPath.TabIndex = 14;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(18, 83);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(66, 23);
			this.label10.TabIndex = 11;
			this.label10.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.XmlBlockItemEditForm.Label2}";
			// 
			// txtFilter
			// 
			this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFilter.Enabled = false;
			this.txtFilter.Location = new System.Drawing.Point(90, 255);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(233, 21);
			this.txtFilter.TabIndex = 10;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(17, 27);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(53, 23);
			this.label12.TabIndex = 9;
			this.label12.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.XmlBlockItemEditForm.Label1}";
			// 
			// cbFieldName
			// 
			this.cbFieldName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbFieldName.FormattingEnabled = true;
			this.cbFieldName.Location = new System.Drawing.Point(90, 24);
			this.cbFieldName.Name = "cbFieldName";
			this.cbFieldName.Size = new System.Drawing.Size(300, 20);
			this.cbFieldName.TabIndex = 8;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 463);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "${res:_ValmeTro.Dialog.Cancel}";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(183, 463);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 18;
			this.btnOK.Text = "${res:_ValmeTro.Dialog.OK}";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
			// 
			// cmFilter
			// 
			this.cmFilter.Name = "cmFilter";
			this.cmFilter.Size = new System.Drawing.Size(61, 4);
			// 
			// cmProcessor
			// 
			this.cmProcessor.Name = "cbProcessor";
			this.cmProcessor.Size = new System.Drawing.Size(61, 4);
			// 
			// btnTest
			// 
			this.btnTest.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnTest.Location = new System.Drawing.Point(102, 463);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(75, 23);
			this.btnTest.TabIndex = 20;
			this.btnTest.Text = "${res:_ValmeTro.Dialog.Test}";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new System.EventHandler(this.BtnTestClick);
			// 
			// XmlBlockItemEditForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(433, 498);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox3);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "XmlBlockItemEditForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.XmlBlockItemEditForm.Title}";
			this.TopMost = true;
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
