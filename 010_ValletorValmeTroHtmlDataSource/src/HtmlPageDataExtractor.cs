/*
 * Turns one page's HTML content into DataSet rows. Each block of the page extracts a list of field
 * dictionaries. Blocks named together in a merge entry are combined row by row into one table, and
 * every other block fills its own target table. Tables and columns are created as rows arrive, and
 * if debugging is on for the page, the parameters, resulting XML and raw content are written to a
 * file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	public class HtmlPageDataExtractor
	{
		public static HtmlPageDataExtractor NewInstance
		{
			get{ return new HtmlPageDataExtractor();}
		}
		
		public DataSet GetDataSet(HtmlPage page, string content,DataSet dataset)
		{
			return GetDataSet(page,content,dataset,new ThreadContext());
		}
		
		public DataSet GetDataSet(HtmlPage page, string content,DataSet dataset,ThreadContext context)
		{
			// A null dataset is replaced, so callers may pass null and use the return value.
			if(dataset==null)
				dataset=new DataSet();
			
			//load data
			
			Dictionary<HtmlBlock,  List<Dictionary<string,string>>>  blockDataList=new Dictionary<HtmlBlock, List<Dictionary<string,string>>>();
			
			
			List<Dictionary<string,string>> list;
			
			//block data list
			foreach(HtmlBlock block in page.Blocks)
			{
				
				// A block whose GetData throws is left out of blockDataList and contributes no
				// rows.
				try
				{
					list=block.GetData(context,content, block.Items);
					blockDataList.Add(block,list);
				}catch(Exception)
				{
				}
			}
			
			List<string> mergeTable=new List<string>();
			
			string[] blockList;
			
			List<Dictionary<string, string>> mergedList;
			
			String tableName;
			int rowCount;
			bool firstItem;
			
			bool flag;
			
			//merge table
			foreach(string mergeItem in page.MergeList)
			{
				// A merge entry such as "A + B" names blocks joined by '+', and each name is
				// trimmed before lookup.
				blockList=mergeItem.Split('+');
				
				mergedList=new List<Dictionary<string, string>>();
				
				tableName="";
				rowCount=0;
				firstItem=true;
				
				flag=true;
				///assume there has same count in every merged block
				foreach(string blockName in blockList)
				{
					string name=blockName;
					
					HtmlBlock block=page.GetBlock(name.Trim());
					
					// Only blocks that exist and produced data are checked. The first one sets
					// rowCount, and any other with a different count makes the method throw.
					if(block!=null && blockDataList.ContainsKey(block))
					{
						if(firstItem)
						{
							rowCount=blockDataList[block].Count;
							firstItem=false;
						}
						else
						{
							if(blockDataList[block].Count!=rowCount)
							{
								flag=false;
								break;
							}
						}
					}
				}
				
				if(!flag)
				{
					throw new Exception("合并块失败，行数不一致.");
				}	
				
				
				//----merge
				foreach(string blockName in blockList)
				{
					string name=blockName;
					
					HtmlBlock block=page.GetBlock(name.Trim());
					if(block==null)
						continue;
					
					// tableName ends as the TargetTable of the last existing block in the entry,
					// so the merged rows go to that table.
					tableName=block.TargetTable;
					
					if(blockDataList.ContainsKey(block))
					{	
						list=blockDataList[block];
						
						if(list.Count>0)
						{
							MergeRows(mergedList,list);
						}
					}
					
					// Recording the name keeps these blocks out of the per-block pass below, which
					// matches on block.Name.
					if(!mergeTable.Contains(blockName.Trim()))
						mergeTable.Add(blockName.Trim());
				}
				
				
	
				AddRows(dataset, tableName,mergedList);
				
			}
			
			foreach(HtmlBlock block in page.Blocks)
			{				
				if(mergeTable.Contains(block.Name) || !blockDataList.ContainsKey(block))
					continue;
				
				AddRows(dataset, block.TargetTable,blockDataList[block]);
			}
			
			//debug
			if(HtmlPageDataExtractorDebug.Instance.EnableDebug&&
			   HtmlPageDataExtractorDebug.Instance.PageIDList.Contains(page.ID))
			{
				StringBuilder sbuf=new StringBuilder();
				
				if(context!=null&&context.Parameters!=null)
				{
					foreach(string item in context.Parameters)
					{
						sbuf.AppendLine(item);
					}
				}
				
				StringWriter w=new StringWriter(sbuf);
				
				dataset.WriteXml(w);
				
				sbuf.AppendLine("-------------------------------------");
				
				sbuf.AppendLine(content);
				
				File.WriteAllText(HtmlPageDataExtractorDebug.Instance.NewFilename(page.ID),sbuf.ToString());
			}
			
			return dataset;
		}
		
		public void AddRows(DataSet ds, string tablename,List<Dictionary<string, string>> rows)
		{
			foreach(Dictionary<string, string> row in rows)
			{
				AddRow(ds, tablename, row);
			}
		}
		
		public void AddRow(DataSet dataSet,string tableName, Dictionary<string, string> row)
		{
			if(dataSet!=null)
			{
				// Missing tables and columns are added with defaults, so columns are string-typed.
				// Any error while filling the row is swallowed, and that row is lost.
				if(!dataSet.Tables.Contains(tableName))
					dataSet.Tables.Add(tableName);
				
				try{
					DataTable table=dataSet.Tables[tableName];
					
					string fieldName;
					foreach(string fieldKey in row.Keys)
					{
						fieldName=fieldKey;
						
						if(!table.Columns.Contains(fieldName))
							table.Columns.Add(fieldName);
					}
					
					DataRow dRow=table.NewRow();
					
					foreach(string key in row.Keys)
					{
						fieldName=key;
						
						dRow[fieldName]=row[fieldName];
					}
					
					table.Rows.Add(dRow);
				}catch(Exception)
				{
				}
			}
		}
		
		public void MergeRows(List<Dictionary<string,string>> m1,List<Dictionary<string,string>> m2)
		{
			// Row i of m2 merges into row i of m1, and m1 grows with empty rows as needed. For
			// example, if m1 has 2 rows and m2 has 3, rows 0 and 1 are merged and a new row 2
			// holds only m2's third row.
			for(int i=0;i<m2.Count;i++)
			{
				if(m1.Count==i)
					m1.Add(new Dictionary<string, string>());
				MergeRow(m1[i],m2[i]);
			}
		}
		
		public void MergeRow(Dictionary<string,string> m1,Dictionary<string,string> m2)
		{
			// Existing keys are overwritten, so when merged blocks share a field name, the later
			// block's value wins.
			foreach(string key1 in m2.Keys)
				if(!m1.ContainsKey(key1))
				{
					m1.Add(key1, m2[key1]);
				}
				else
				{
					m1[key1]=m2[key1];
				}
		}
	}
}
