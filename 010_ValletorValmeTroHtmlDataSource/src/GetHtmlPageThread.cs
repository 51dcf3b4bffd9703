using System;
using System.Collections.Generic;
using System.Data;
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Fetches one URL of a page (from the task's history when the page records it), extracts its
	/// rows into the task's data set and hands each to the task's data stores, then runs the
	/// sub-pages for every row of the blocks that lead to the next level.
	/// </summary>
	public class GetHtmlPageThread : ITaskThread
	{
		ThreadContext context;
		List<string> parameters;
		string url;
		List<HtmlBlock> blocks;
		HtmlPage page;
		DataReader dataReader;
		string content;
		string status = "等待";
		string statusMessage = "";

		/// <summary>
		/// context is the one of the upper level; parameters are the URL and the values its
		/// template was filled with.
		/// </summary>
		public GetHtmlPageThread(ThreadContext context, List<string> parameters)
		{
			this.context = context;
			this.parameters = parameters;
		}

		public string Url {
			get { return url; }
			set { url = value; }
		}

		public List<HtmlBlock> Blocks {
			get { return blocks; }
			set { blocks = value; }
		}

		public HtmlPage Page {
			get { return page; }
			set { page = value; }
		}

		public DataReader DataReader {
			get { return dataReader; }
			set { dataReader = value; }
		}

		public string DisplayName {
			get { return url; }
		}

		public string Status {
			get { return status; }
		}

		public string StatusMessage {
			get { return statusMessage; }
		}

		public string Content {
			get { return content; }
		}

		public void Run()
		{
			status = "运行";
			try {
				content = Fetch();
				ThreadContext pageContext = new ThreadContext();
				pageContext.ParentThread = this;
				pageContext.Row = context.Row;
				pageContext.Parameters = parameters;
				Store(HtmlPageDataExtractor.NewInstance.GetDataSet(page, content, null, pageContext));
				foreach (HtmlBlock block in blocks) {
					if (!block.HasNextLevel || page.SubPages.Count == 0)
						continue;
					foreach (Dictionary<string, string> row in block.GetData(pageContext, content, block.Items)) {
						foreach (HtmlPage subPage in page.SubPages) {
							foreach (ITaskThread thread in NextLevelThreads(subPage, row))
								thread.Run();
						}
					}
				}
				status = "完成";
			} catch (Exception ex) {
				status = "错误";
				statusMessage = ex.Message;
				LoggingService.Error("get page error, url:" + url, ex);
			}
		}

		string Fetch()
		{
			if (!page.RecordHistroy)
				return dataReader.getContent(url, page.Encoding);
			AbstractTaskHistroyManager history = page.GetParent<Valletor.ValmeTro.Core.DataSource>().TaskHistroyManager;
			if (history.Contains(url))
				return history.GetContent(url);
			string html = dataReader.getContent(url, page.Encoding);
			history.Add(url, html);
			return html;
		}

		/// <summary>
		/// The row carries on as the row of the sub-page; a sub-page with no URL of its own
		/// follows the row's "url" (as URL blocks give it).
		/// </summary>
		List<ITaskThread> NextLevelThreads(HtmlPage subPage, Dictionary<string, string> row)
		{
			ThreadContext child = new ThreadContext();
			child.ParentThread = this;
			child.Row = row;
			if (subPage.Urls.Count > 0 || !row.ContainsKey("url"))
				return subPage.GetTaskThreads(child);
			GetHtmlPageThread thread = new GetHtmlPageThread(child, new List<string> { row["url"] });
			thread.Url = row["url"];
			thread.Blocks = subPage.Blocks;
			thread.Page = subPage;
			thread.DataReader = subPage.GetDataReader();
			return new List<ITaskThread> { thread };
		}

		/// <summary>
		/// Adds the rows to the task's data set and passes each through every data store of the
		/// task; a store that cancels a row or finds it repeated does not add it.
		/// </summary>
		void Store(DataSet ds)
		{
			Task task = page.GetParent<Task>();
			if (task == null)
				return;
			lock (task) {
				task.DataSet.DataSet.Merge(ds);
				foreach (DataTable table in ds.Tables) {
					foreach (DataRow dataRow in table.Rows) {
						Dictionary<string, string> row = new Dictionary<string, string>();
						foreach (DataColumn column in table.Columns)
							row[column.ColumnName] = dataRow[column] as string;
						foreach (Node node in task.Children) {
							DataStoreProvider provider = node as DataStoreProvider;
							if (provider == null)
								continue;
							RowContext rowContext = new RowContext();
							provider.BeforeAddRow(table.TableName, row, rowContext);
							provider.AddRow(table.TableName, row, rowContext);
							provider.AfterAddRow(table.TableName, row, rowContext);
						}
					}
				}
			}
		}
	}
}
