/*
 * Maps imported tables onto entities and writes incoming rows into a database through generated
 * INSERT statements, with optional callbacks to a plugin. Init builds the entity list and the set
 * of tables to save. Setting DataSourceItem creates the data source and SQL helper that AddRow and
 * ExsitedEntity query through. AddRow depends on the Cancel and IsRepeatRow flags that
 * BeforeAddRow leaves in the RowContext. The provider itself round-trips as Base64-encoded XML.
 */
using System;
using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using Lorveto.RapidDevelopSuit.Utilities;
using Lorveto.RapidDevelopSuit.SqlEngine;
using DataSource = Lorveto.RapidDevelopSuit.SqlEngine.DataSource;

using ICSharpCode.Core;

namespace Valletor.ValmeTro.DataStore
{

	public class DatabaseProvider : DataStoreProvider,IContent
	{
		
		DataSourceItem dataSourceItem;
		
		
		/*
		 *  标识 Runtime 的主类
		 */
		string pluginClass = null;
		
		/// <summary>
		/// Stays null until PluginClass names a type that can be created.
		/// </summary>
		IDbProviderPlugin plugin =null;
		

		DataSource dataSource=null;

		List<Entity>  entites= null;
		
		/*
		 * 要保存的 表被保存，其余的则不保存
		 */
		List<string> saveToDbTables=null;
		
		AdoSqlHelper adoHelper;
		
		public DatabaseProvider() : base()
		{
			this.dataSourceItem= new DataSourceItem();
			this.Id = "DatabaseProvider";
			this.entites= new List<Entity>();
			
			this.saveToDbTables =new List<string>();
			
		}
		
		/// <summary>
		/// Every column is mapped as a nullable, non-key string of length 255, and every table is
		/// added to SaveToDbTables, so all imported tables are saved by default. Entities are
		/// appended, so a second call adds duplicates.
		/// </summary>
		public override void Init(DataSetManager dataSet)
		{
			foreach (Table tb in dataSet.Tables) {
				Entity entity = new Entity();
				entity.Name= tb.Name;
				entity.Table= tb.Name;
	
				foreach (Column col in tb.Columns) {
					FieldProperty field= new FieldProperty();
					field.Name=col.Name;
					field.ColumnName= col.Name;
					field.IsIdentity= false ;
					field.IsPrimaryKey=false;
					field.IsNullable= true;
					field.SqlType = new StringSqlType(255);
					
					entity.Properties.Add(field);
				}
				
				
				entites.Add(entity);
				this.saveToDbTables.Add(entity.Table);
				
			}
		}
		
		
		/// <summary>
		/// Reverses Serialize by decoding the Base64 and then deserializing the XML; it returns a
		/// new provider rather than filling this one.
		/// </summary>
		public override DataStoreProvider Deserialize(string content)
		{
			
			System.Text.StringBuilder strBuilder= new System.Text.StringBuilder();
			
			strBuilder.Append(XmlSerializationHelper.DecodeBase64(content));
			
			return XmlSerializationHelper.DeserializeObject<DatabaseProvider>(strBuilder);
			
		}
		
		
		public override string Serialize()
		{
			return XmlSerializationHelper.EncodeBase64(XmlSerializationHelper.SerializeObject(this));
		}
		
		
		/*
		 * 	数据存储源
		 */
		public DataSourceItem DataSourceItem {
			get {
				return dataSourceItem;
			}
			set {
				dataSourceItem = value;
				
				// Until this setter runs, dataSource and adoHelper are null, and AddRow and
				// ExsitedEntity cannot build or run SQL.
				dataSource= value.GetDataSource();
				
				adoHelper = new Lorveto.RapidDevelopSuit.SqlEngine.AdoSqlHelper(dataSource);
				
			}
		}
		/*
		 * 	实体列表
		 */
		public List<Entity> Entites {
			get {
				return entites;
			}
			set {
				entites = value;
			}
		}
		
		/*
		 * 	插件类,用于回调
		 */
		public string PluginClass {
			get {
				return pluginClass;
			}
			set {
				pluginClass = value;
				
				try{
					
					// If the name cannot be resolved or created, or the type is not an
					// IDbProviderPlugin, the setter only logs an error and does not rethrow.
					Type type= Type.GetType( pluginClass);
					
					plugin=(IDbProviderPlugin)Activator.CreateInstance(type);
					
					plugin.Provider= this;
					
				}catch(Exception ex){
					LoggingService.Error("create plugin error.",ex);
				}
				
			}
		}
		
		
		/*
		 * 要保存到数据里的表
		 */
		public List<string> SaveToDbTables {
			get {
				return saveToDbTables;
			}
			set {
				saveToDbTables = value;
			}
		}
		

		override public void BeforeExecute()
		{
			
		}
		
		override public void AfterExecute()
		{
		}
		
		
		override public void AddRow(string table ,Dictionary<string ,string> row, RowContext context )
		{
			
			// BeforeAddRow's repeat flag is turned into a cancel here, so existing records are
			// skipped rather than inserted again.
			if(context.Cancel || context.IsRepeatRow){
				context.Cancel=true;
				return  ;
			}
			
			// GetEntity gives null for an unmapped table, and BeforeAddRow cancels such rows, so
			// this code relies on it having run first.
			Entity  ett= this.GetEntity(table);
			
			
			
			
			SqlInsertBuilder insertBuilder= new SqlInsertBuilder(this.dataSource.DbDialect);
			
			insertBuilder.SetTableName(ett.Table);
			
			foreach (FieldProperty prop in ett.Properties ) {
				
				// A column missing from the row is inserted as null, so every mapped property
				// appears in the statement.
				string value=null;
				
				if(row.ContainsKey(prop.ColumnName)){
					value= row[prop.ColumnName];
				}
				Parameter param= new Parameter(prop.ColumnName,prop.SqlType,value);
				insertBuilder.AddColumn(prop.ColumnName,param);
			}
			
			SqlString sql = insertBuilder.ToSqlString();
			
			// Insert failures are logged with the SQL and swallowed, so the import goes on with
			// the next row.
			try{
				
				adoHelper.ExecuteNonQuery(sql);
				
			}catch(Exception ex){
				LoggingService.Error("Insert row error. Sql:"+ sql .ToString(), ex);
			}
			
		}
		
		
		
		override public void BeforeAddRow(string table ,Dictionary<string ,string> row, RowContext context )
		{
			// 插件回调
			if(plugin!=null){
				plugin.BeforeAddRow(table, row, context );
			}
			
			Entity entity = this.GetEntity(table);
			
			// Rows of tables with no mapped entity, or not marked to be saved, are cancelled.
			if(entity==null || !saveToDbTables.Contains(entity.Table)){
				context.Cancel = true;
				return ;
			}
			
			if(this.ExsitedEntity(entity,row)){
				LoggingService.Debug("增量更新模式：该记录已经存在");
				context.IsRepeatRow = true;
				
				// 插件回调
				if(plugin!=null){
					plugin.OnRepeat(table, row, context );
				}
			}
			
		}
		
		public bool ExsitedEntity(Entity entity,Dictionary<string ,string> row)
		{
			
			// Only the increment identity fields are compared; if there are none, no query runs
			// and the row counts as new.
			List< FieldProperty > flist = entity.GetIncreasementIdentities();
			
			if(flist.Count>0){
				
				SqlSelectBuilder selBuilder = new SqlSelectBuilder(this.dataSource.DbDialect);
				
				selBuilder.SetFromClause(this.dataSource.DbDialect.QuoteForTableName(entity.Table));
				
				selBuilder.SetSelectClause("count(*)");
				
				
				List<string> columns = new List<string>();
				List<Parameter> paras  = new List<Parameter>();
				
				foreach (FieldProperty field in flist) {
					columns.Add(field.ColumnName);
					// A missing value becomes a null parameter, so that column still takes part in
					// the WHERE clause.
					if(row.ContainsKey(field.ColumnName)){
						
						paras.Add(new Parameter(field.ColumnName,field.SqlType,row[field.ColumnName]));
						
					}else{
						paras.Add(new Parameter(field.ColumnName,field.SqlType,null));
						
					}
					
				}
				
				selBuilder.SetWhereClause(WhereBuilder.ToWhereString(columns.ToArray(),paras.ToArray()));
				
				try{
					int count= Convert.ToInt32(this.adoHelper.ExecuteScalar(selBuilder.ToSqlString()));
					
					if(count>0){
						return true;
					}else{
						return false;
					}
				}catch(Exception){
					return false;
				}
				
			}
			
			return false;
			
		}
		
		override public void AfterAddRow(string table , Dictionary<string,string  > row, RowContext context)
		{
			// 插件回调
			if(plugin!=null){
				plugin.AfterAddRow(table, row, context );
			}
			
			
		}
		
		
		
		public Entity GetEntity(string tableName)
		{
			
			foreach (Entity ett in this.Entites) {
				// The table name must match exactly, case included; the first match wins, and null
				// is returned if none matches.
				if( ett.Table.Equals( tableName) ){
					return ett;
				}
			}
			
			return null;
		}
		
		public override void BeforeTable(string table)
		{
		}
		
		public override void AfterTable(string table)
		{
		}

		public string ContentType
		{
			// This is the same string as the Id set in the constructor.
			get { return "DatabaseProvider"; }
		}
	}
}
