/*
 * Writes each hook to the console and, when a Projects row repeats, deletes that project's old
 * records before the row goes on.
 */
using System;
using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using Lorveto.RapidDevelopSuit.SqlEngine;

namespace Valletor.ValmeTro.DataStore
{
	/// <summary>
	/// Description of TestProviderPlugin.
	/// </summary>
	public class TestProviderPlugin:IDbProviderPlugin
	{
		private DatabaseProvider provider;
		public DatabaseProvider Provider {
			get { return provider; }
			set { provider = value; }
		}
		
		public TestProviderPlugin()
		{
		}

		public void BeforeAddRow(string table, Dictionary<string, string> row, RowContext context)
		{
			Console.Out.WriteLine("TestProviderPlugin.BeforeAddRow");
		}
		
		
		/// <summary>
		/// 清空旧记录.
		/// </summary>
		/// <param name="projectName"></param>
		private void ClearOldRow(string projectName)
		{
			// One helper and one delete builder serve all three deletes, with only the table name
			// changed between executions.
			AdoSqlHelper help = new AdoSqlHelper(provider.DataSourceItem.GetDataSource());
			
			SqlDeleteBuilder del_builder = new SqlDeleteBuilder(provider.DataSourceItem.GetDataSource().DbDialect);
			
			Entity en = provider.GetEntity("Projects");
			
			del_builder.SetTableName(en.Table);
			
			// Quotes are doubled and the name wrapped in quotes, so it's becomes 'it''s'.
			del_builder.AddWhereFragment(WhereBuilder.ToWhereString(new string[]{"name"},new object[]{"'"+projectName.Replace("'","''")+"'"}).ToString());
			
			help.ExecuteNonQuery(del_builder.ToSqlString());
			
			en = provider.GetEntity("downloads");
			
			del_builder.SetTableName(en.Table);
			
			help.ExecuteNonQuery(del_builder.ToSqlString());
			
			en = provider.GetEntity("download-info");
			
			del_builder.SetTableName(en.Table);
			
			help.ExecuteNonQuery(del_builder.ToSqlString());
		}
		public void OnRepeat(string table, Dictionary<string, string> row, RowContext context)
		{
			//1、清除旧的数据。
			if (table.Equals("Projects")) {
				// The indexer throws if there is no name key; the null check covers only a null
				// value.
				string projectName = row["name"];
				
				if (projectName!=null) {
					ClearOldRow(projectName);
				}
				// Both flags are cleared even when no name was present.
				context.Cancel = false;
				context.IsRepeatRow = false;

				Console.Out.WriteLine("TestProviderPlugin.OnRepeat");
			}
		}

		public void AfterAddRow(string table, Dictionary<string, string> row, RowContext context)
		{
			Console.Out.WriteLine("TestProviderPlugin.AfterAddRow");
		}
	}
}
