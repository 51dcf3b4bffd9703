/*
 * Hooks that run around row inserts. For download rows, they add a mirror link built from the
 * project name and the file name in the row's url. For newly added project rows, they parse the
 * row's HTML info list and write each listed property value as its own row in project_property.
 */
using System;
using System.IO;
using System.Xml;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Text;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.DataStore;
using HtmlAgilityPack;
using Lorveto.RapidDevelopSuit.SqlEngine;
namespace Valletor.ValmeTro.DataStore {
	public class SourceForgePlugin: IDbProviderPlugin {
		/// <summary>
		/// AfterAddRow reads the data source from this provider, so it must be set before a
		/// Projects row arrives.
		/// </summary>
		DatabaseProvider provider;
		public DatabaseProvider Provider {
			get { return provider; }
			set { provider = value; }
		}
		public SourceForgePlugin() {
			
		}
		public void BeforeAddRow(string table, Dictionary<string,string> row,RowContext context) {
			if (table.Equals("downloads")) {
				var url = row["url"];
				var projectname = row["projectname"];
				var uri = new Uri(url);
				// Both prefixes come from the project name, so the name needs at least two
				// characters; a shorter name makes Substring throw.
				var first = projectname.Substring(0, 1);
				var second = projectname.Substring(0, 2);
				var sb = new StringBuilder();
				sb.Append("http://www.mirrorservice.org/sites/download.sourceforge.net/pub/sourceforge/").Append(first)
					.Append("/").Append(second).Append("/").Append(projectname).Append("/")
					.Append(uri.Segments[uri.Segments.Length-1]);
				// Add throws if the row already has a mirrorurl key.
				row.Add("mirrorurl", sb.ToString());
				Console.WriteLine(sb.ToString());
			}
		}
		public void OnRepeat(string table, Dictionary<string,string> row,RowContext context) {
			
		}
		public void AfterAddRow(string table, Dictionary<string,string> row,RowContext context) {
			// Repeat rows are skipped, so properties are inserted only for a project row that was
			// newly added.
			if (table.Equals("Projects") && !context.IsRepeatRow) {
				var dialect = provider.DataSourceItem.GetDataSource().DbDialect;
				var helper = new AdoSqlHelper(provider.DataSourceItem.GetDataSource());
				var entity = provider.GetEntity("Projects");
				var projectname = row["projectname"];
				var info = row["info"];
				var doc = new HtmlDocument();
				doc.LoadHtml(info);
				doc.OptionReadEncoding = true;
				doc.OptionOutputAsXml = true;
				// The HTML is saved as XML and read back so that XmlDocument and XPath can query
				// the list items.
				var filename = Path.GetTempFileName();
				doc.Save(filename);
				try {
					var text = File.ReadAllText(filename, doc.Encoding);
					var xmldoc = new XmlDocument();
					xmldoc.LoadXml(text);
					var nodes = xmldoc.ChildNodes[1].SelectNodes("/ul/li");
					
					foreach(XmlNode node in nodes) {
						// Text such as "License: GPL, MIT" becomes the name "License" and two
						// values, giving two inserted rows.
						var pair = node.InnerText.Split(':');
						var valueText = pair[1].Trim().Replace("&nbsp;", "");
						var values = valueText.Split(',');
						foreach(var val in values) {
							var insert = new SqlInsertBuilder(dialect);
							insert.SetTableName("project_property");
							var p = new Parameter("projectname", new StringSqlType(100), projectname);
							var pName = new Parameter("propertyname", new StringSqlType(100), pair[0].Trim());
							var pVal =new Parameter("propertyvalue", new StringSqlType(100), val.Trim());
							// The project name goes into the column called "name".
							insert.AddColumn("name", p);
							insert.AddColumn("propertyname", pName);
							insert.AddColumn("propertyvalue", pVal);
							helper.ExecuteNonQuery(insert.ToSqlString());
						}
					}
				}
				finally {
					// Runs even when parsing or an insert throws, so the temporary file never
					// stays behind.
					File.Delete(filename);
				}
				Console.WriteLine(info);
			}
		}
	}
}
