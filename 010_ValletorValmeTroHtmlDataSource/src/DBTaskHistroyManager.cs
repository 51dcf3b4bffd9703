/*
 * Keeps a task's fetch history as url/content rows in a database table named after the task's Uid,
 * using the SQL builder library against the task's data source. The constructor finds the data
 * source and issues the table DDL, and it builds the entity whose table name and column metadata
 * every later query reads. Add, Contains, GetContent and Clear each build dialect-specific SQL and
 * run it at once. Errors while running SQL are logged rather than thrown.
 */
using System;
using Valletor.ValmeTro.Core;
using Lorveto.RapidDevelopSuit.SqlEngine;
using Valletor.ValmeTro.DataStore;
using DataSource = Lorveto.RapidDevelopSuit.SqlEngine.DataSource;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Stores per-task fetch history in its own table, one row per Add with url and content
	/// columns, in the database of the task's database provider.
	/// </summary>
	public class DBTaskHistroyManager : Valletor.ValmeTro.Core.AbstractTaskHistroyManager
	{
		DataSourceItem dsItem;
		DataSource dataSource;
		AdoSqlHelper adoHelper;
		Entity entity;
		
		Valletor.ValmeTro.Core.Task task;
		public DBTaskHistroyManager(Valletor.ValmeTro.Core.Task task)
		{
			this.task = task;
			// Only the first DatabaseProvider child is used; the loop stops there.
			foreach(Node child in task.Children){
				if(child is DatabaseProvider){
					dsItem = ((DatabaseProvider)child).DataSourceItem;
					break;
				}
			}
			dataSource = dsItem.GetDataSource();
			adoHelper = new AdoSqlHelper(dataSource);
			// A failing CREATE, such as when the table already exists from an earlier run, is only
			// logged at info level, so the instance stays usable.
			try{
				entity = CreateHistoryEntity();
				Mapping2Ddl ddlProcessor = new Mapping2Ddl(dataSource.DbDialect);
				string DDL = ddlProcessor.CreateTableScript(entity);
				adoHelper.ExecuteNonQuery(new SqlString(DDL));
			}
			catch(Exception){
				ICSharpCode.Core.LoggingService.Info("create history table error.");
			}
		}
		
		#region Private 
		protected Entity CreateHistoryEntity()
		{
			Entity entity = new Entity();
			// Hyphens in the Uid text become underscores, so a Uid "ab-cd" gives the table
			// "Histroy_ab_cd".
			entity.Table = "Histroy_" + task.Uid.ToString().Replace('-','_');
			entity.Name = entity.Table;
			// Order matters: the other methods reach url as Properties[0] and content as
			// Properties[1].
			FieldProperty p1 = new FieldProperty{ColumnName= "url",Name="url",SqlType=new StringSqlType(255)};
			FieldProperty p2 = new FieldProperty{ColumnName="content",Name="content",SqlType=new StringClobSqlType(65535)};
			entity.Properties.Add(p1);
			entity.Properties.Add(p2);
			return entity;
		}
		
		#endregion
		
		#region Override IEnumerable method
		
		/// <summary>
		/// No existing row is checked for, so adding the same url twice stores two rows.
		/// </summary>
		public override void Add(string item, string content)
		{
			try{
				SqlInsertBuilder insBuilder = new SqlInsertBuilder(dataSource.DbDialect);
				insBuilder.SetTableName(entity.Table);
				insBuilder.AddColumn(entity.Properties[0].ColumnName,new Parameter("url",entity.Properties[0].SqlType,item));
				insBuilder.AddColumn(entity.Properties[1].ColumnName,new Parameter("content",entity.Properties[1].SqlType,content));
				adoHelper.ExecuteNonQuery(insBuilder.ToSqlString());
			}
			catch(Exception ex){
				ICSharpCode.Core.LoggingService.Error("Add histroy item error.", ex);
			}
		}
		public override bool Contains(string item)
		{
			bool retVal = false;
			SqlSelectBuilder selBuilder = new SqlSelectBuilder(dataSource.DbDialect);
			selBuilder.SetFromClause(entity.Table);
			selBuilder.SetSelectClause("count(*)");
			selBuilder.SetWhereClause(WhereBuilder.ToWhereString(new string[]{entity.Properties[0].ColumnName},new Parameter("url",entity.Properties[0].SqlType,item)));
			try{
				// The count(*) result becomes true when above zero; a failed query gives false.
				int value = Convert.ToInt32(adoHelper.ExecuteScalar(selBuilder.ToSqlString()));
				if(value>0) return true;
			}				
			catch(Exception ex){
				ICSharpCode.Core.LoggingService.Error("Find histroy item error.", ex);
				retVal = false;
			}
			return retVal;
		 }
		
		public override string GetContent(string item)
		{
			SqlSelectBuilder selBuilder = new SqlSelectBuilder(dataSource.DbDialect);
			selBuilder.SetFromClause(entity.Table);
			// The single selected column is content, filtered by a parameterised url match.
			selBuilder.SetSelectClause(dataSource.DbDialect.QuoteForColumnName(entity.Properties[1].ColumnName));
			selBuilder.SetWhereClause(WhereBuilder.ToWhereString(new string[]{entity.Properties[0].ColumnName},new Parameter("url",entity.Properties[0].SqlType,item)));
			try{
				// Any failure, including a result that cannot be cast to string, is logged and
				// returns null.
				string  value = (string) adoHelper.ExecuteScalar(selBuilder.ToSqlString());
				return value;
			}
			catch(Exception ex){
				ICSharpCode.Core.LoggingService.Error("Get histroy content error.", ex);
				return null;
			}

		}
		
		public override void Clear()
		{
			try{
			// The delete has no WHERE clause, so every row goes but the table remains.
			SqlDeleteBuilder  delBuilder = new SqlDeleteBuilder(dataSource.DbDialect);
			delBuilder.SetTableName(entity.Table);
			adoHelper.ExecuteNonQuery(delBuilder.ToSqlString());
			}
			catch(Exception ex){
				ICSharpCode.Core.LoggingService.Error("Clear histroy items error.", ex);
			}
		}
		#endregion
		
		#region Override TaskHistroyManager method
		/// <summary>
		/// Each Add already writes to the database, so nothing is pending here.
		/// </summary>
		public override void Save()
		{
			//Empty implementation by now. Just to Implement the abstract method.
		}
		#endregion
	}
}
