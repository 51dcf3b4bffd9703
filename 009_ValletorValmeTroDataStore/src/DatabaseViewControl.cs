/*
 * Edits a provider's storage settings: connection string, plug-in class name and one tab page per
 * entity, all read from viewContent.Provider in the constructor and written back to it in Save.
 * The dsItem field holds the pending data source; the picker button replaces it, and Save stores
 * it on the provider. Any edit sets viewContent.IsDirty. The refresh button matches the entities
 * to the tables of the parent Task's DataSet. Another button writes dsItem to a temporary file and
 * walks a chosen folder, moving files according to rows found through that data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using Lorveto.RapidDevelopSuit.Utilities;
using Lorveto.RapidDevelopSuit.SqlEngine;

namespace Valletor.ValmeTro.DataStore
{
	/// <summary>
	/// Editor for the database storage settings of a provider.
	/// </summary>
	public partial class DatabaseViewControl : UserControl
	{
		/// <summary>
		/// Its Provider supplies every value shown and receives them again in Save.
		/// </summary>
		private DatabaseViewContent  viewContent;

		/// <summary>
		/// Constructor, the method InitalizeComponent is defined in the
		/// designer code file.
		/// </summary>
		public DatabaseViewControl(DatabaseViewContent viewContent)
		{
			InitializeComponent();
			try
			{
				ResourceTranslateService.Translate(this);
			}
			catch (Exception)
			{
				
			}
			this.viewContent = viewContent;
			this.txtConnectionString.Text = viewContent.Provider.DataSourceItem.ConnectionString;
			this.txtPluginClass.Text = viewContent.Provider.PluginClass;
			
			dsItem = viewContent.Provider.DataSourceItem;
			
			
			// Tabs are built after dsItem is assigned, because each page is given dsItem.
			RefreshEntityControls();
			
			// The handlers are attached only after the initial Text assignments, so loading the
			// values does not mark the content dirty.
			this.txtConnectionString.TextChanged += OnPropertyChanged;
			this.txtPluginClass.TextChanged += OnPropertyChanged;
		}

		/// <summary>
		/// Discards all pages and builds one per entity in Provider.Entites; the third argument
		/// tells the page whether the entity's table is in SaveToDbTables.
		/// </summary>
		protected void RefreshEntityControls()
		{
			this.tcEntities.TabPages.Clear();
			foreach (var entity in this.viewContent.Provider.Entites)
			{
				EntityEditTabPage page = new EntityEditTabPage(dsItem, entity, viewContent.Provider.SaveToDbTables.Contains(entity.Table));
				page.EditControl.PropertyChanged += this.OnPropertyChanged;
				this.tcEntities.TabPages.Add(page);
			}
		}
		public void OnPropertyChanged (object sender,EventArgs e)
		{
			viewContent.IsDirty = true;
		}
		

		

		public void Save ()
		{
			this.viewContent.Provider.PluginClass = this.txtPluginClass.Text;
			dsItem.ConnectionString = this.txtConnectionString.Text;
			viewContent.Provider.DataSourceItem = dsItem;
			
				
					
			// Both lists are cleared and refilled from the tabs in tab order, so afterwards the
			// provider holds exactly what the pages show.
			viewContent.Provider.Entites.Clear ();
			viewContent.Provider.SaveToDbTables.Clear ();
			
			
			
			
	        foreach (TabPage page in this.tcEntities.TabPages)
			{
				EntityEditTabPage entityEditTab = page as EntityEditTabPage;
				Entity entity = entityEditTab.EditControl.GetEntity();
				viewContent.Provider.Entites.Add(entity);
				if (entityEditTab.EditControl.SaveToDb)
				{
					viewContent.Provider.SaveToDbTables.Add(entity.Table);
				}
			}
            // The whole parent Task is saved, not only this provider.
            viewContent.Provider.GetParent<Task>().Save();
		}
		void BtnGetConnectionClick(object sender, EventArgs e)
		{
			DataSourceItem item = ConnctionProviderEnter.GetDatasourceItem();
			// A null result leaves dsItem and the text box unchanged.
			if (item != null) {
				dsItem = item;
				this.txtConnectionString.Text = dsItem.ConnectionString;
			}
		}
		/// <summary>
		/// New tables get a new entity whose fields are one per column, nullable string(255),
		/// neither key nor identity, and the table is added to SaveToDbTables. Existing entities
		/// gain fields for new columns and lose fields whose column is gone. For example, columns A
		/// and B against fields A and C add B and remove C.
		/// </summary>
		void BtnRefreshClick(object sender, EventArgs e)
		{
			bool processed = false;
			foreach (Table table in this.viewContent.Provider.GetParent<Task>().DataSet.Tables) {
				Entity entity = this.viewContent.Provider.GetEntity(table.Name);
				if (entity == null) {
					entity = new Entity();
					entity.Name = table.Name;
					entity.Table = table.Name;
					foreach (Column column in table.Columns) {
						FieldProperty field = new FieldProperty();
						field.Name = column.Name;
						field.ColumnName = column.Name;
						field.IsIdentity = false;
						field.IsPrimaryKey = false;
						field.IsNullable = true;
						field.SqlType = new StringSqlType(255);
						entity.Properties.Add(field);
					}
					
					this.viewContent.Provider.Entites.Add(entity);
					this.viewContent.Provider.SaveToDbTables.Add(entity.Table);
					processed = true;
				} else {
					foreach (Column column in table.Columns) {
						if (entity.Properties[column.Name] == null) {
							FieldProperty field = new FieldProperty();
							field.Name = column.Name;
							field.ColumnName = column.Name;
							field.IsIdentity = false;
							field.IsPrimaryKey = false;
							field.IsNullable = true;
							field.SqlType = new StringSqlType(255);
							entity.Properties.Add(field);
							
							processed = true;
						}
					}
					// Removals are collected first, because removing inside the foreach would
					// change the collection being enumerated.
					List<FieldProperty> removeLst = new List<FieldProperty>();
					foreach (FieldProperty entityProperty in entity.Properties) {
						if (table[entityProperty.ColumnName] == null) {
							removeLst.Add(entityProperty);
						}
					}
					foreach (FieldProperty remove in removeLst) {
						entity.Properties.Remove(remove);
						processed = true;
					}
				}
			}
			
			// Tabs are rebuilt and the dirty flag is set only when something changed.
			if (processed) {
				this.RefreshEntityControls();
				
				OnPropertyChanged(sender, e);
			}
		}
		
		DataSourceItem dsItem;

		/// <summary>
		/// Offers the plug-in classes of this part to fill the plug-in class box.
		/// </summary>
		void BtnSetPluginClick(object sender, EventArgs e)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			// Lists the non-interface types of the assembly that declares IDbProviderPlugin.
			// Picking one sets the text box, which raises TextChanged and marks the content dirty.
			foreach (Type type in typeof(IDbProviderPlugin).Assembly.GetTypes()) {
				if (typeof(IDbProviderPlugin).IsAssignableFrom(type) && !type.IsInterface)
					menu.Items.Add(type.FullName, null, delegate(object s, EventArgs a) { this.txtPluginClass.Text = ((ToolStripItem)s).Text; });
			}
			menu.Show(btnSetPlugin, 0, btnSetPlugin.Height);
		}
		
		/// <summary>
		/// Recurses into subfolders after handling the files in dir. A failure on one file is
		/// written to the console, and the loop goes on with the next file.
		/// </summary>
		void processDir(string dir)
		{
			string[] files = Directory.GetFiles(dir);
			AdoSqlHelper summaryDao = new AdoSqlHelper(dsItem.GetDataSource());
			foreach (var f in files)
			{
				try
				{
					
					FileInfo file = new FileInfo(f);
					// Single quotes in the file name are doubled so that the name stays one SQL
					// string literal.
					string sql = "select id, projectname, filename from downloads where filename = '"+ file.Name.Replace("'", "''") +"'";
					var ds = summaryDao.GetDataSet(new SqlString(sql));
					foreach (DataRow row in ds.Tables[0].Rows) {
						string id = row["id"].ToString();
						string projectName = row["projectname"].ToString();
						// For project "abc" the folder parts are "a", "ab" and "abc". A
						// one-character name makes Substring(0, 2) throw, which is caught by the
						// handler for that file.
						string targetDir = string.Format(@"h:\sourceforge\{0}\{1}\{2}\", projectName.Substring(0, 1), projectName.Substring(0, 2), projectName);
						if (!Directory.Exists(targetDir)) {
							Directory.CreateDirectory(targetDir);
						}
						
						File.Move(f, targetDir + @"\" + file.Name);
                        summaryDao.ExecuteNonQuery(new SqlString("update downloads set flag = 1 where id="+id));
					}
				}
				catch (Exception ex){
					
					Console.Out.WriteLine(ex.Message);
				}
			}
			
			string[] dirs = (Directory.GetDirectories (dir));
			foreach (string d in dirs) {
				processDir (d);
			}
			
		}
		void Button1Click(object sender, EventArgs e)
		{
            // Runs before the folder dialog, so the file is written even if the dialog is
            // cancelled.
            XmlSerializationHelper.SerializeObject(dsItem, Path.Combine(Path.GetTempPath(), "ds.xml"));
			FolderBrowserDialog dia = new FolderBrowserDialog();
			
			if (dia.ShowDialog () == DialogResult.OK) {
				processDir(dia.SelectedPath);
			}
			
			
		}

		public DatabaseViewContent ViewContent {
			get { return viewContent; }
			set { viewContent = value; }
		}
	}
}
