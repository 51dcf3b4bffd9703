/*
 * Pulls rows of field values out of an HTML or XML block of a page. GetData cuts the block out of
 * the content with Location, parses it and selects record nodes with RootPath. For each node it
 * builds one row by filling each template item from either an XPath lookup or a system value
 * (GetSystemValue), then passing the value through the item's processors. The view control is made
 * once per instance and handed out by GetViewControl.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ICSharpCode.Core;
using Valletor.ValmeTro.Core ;
using Lorveto.RapidDevelopSuit.Utilities;
using System.Text;
namespace Valletor.ValmeTro.HtmlDataSource
{
    /// <summary>
    /// Html Xml Block
    /// </summary>
    public class HtmlXmlBlock : HtmlBlock
    {
        /// <summary>
        /// Created in the constructor and returned as is by GetViewControl, so each call for one
        /// block gets the same control.
        /// </summary>
        HtmlXmlBlcokControl control;
        /// <summary>
        /// XPath that selects the nodes of the parsed block, one result row per selected node.
        /// </summary>
        string rootPath;
        /// <summary>
        /// Chooses the parser in GetData: true loads the block with XmlDocument, false runs it
        /// through HtmlParser.
        /// </summary>
        bool contentIsXml = false ;

        /// <summary>
        /// Initializes a new instance of the HtmlXmlBlock class.
        /// </summary>
        public HtmlXmlBlock()
        {
            
            control = new HtmlXmlBlcokControl();
        }

        public string RootPath
        {
            get { return rootPath; }
            set { rootPath = value; }
        }

        /// <summary>
        /// Content Is Xml
        /// </summary>
        public bool ContentIsXml
        {
            get { return contentIsXml; }
            set { contentIsXml = value; }
        }

        /// <summary>
        /// Get System Value
        /// </summary>
        protected string GetSystemValue(ThreadContext context, HtmlXmlBlockItem xmlItem)
        {
            // With no context there are no parameters or parent thread to read, so a fixed
            // placeholder text is returned.
            if (context == null)
                return "system value";          
            string sysValue = "";
            int k = 0;
            // A numeric name is an index into the context parameters. For example, "2" with three
            // parameters gives Parameters[2], while "2" with two parameters leaves the result as
            // "".
            if (int.TryParse(xmlItem.SystemValueName, out k))
            {

                LoggingService.Info("Show Parameters");
                int i = 0;
                foreach (string s in context.Parameters)
                {
                    LoggingService.Info(string.Format("{0}:{1}", i, s));
                    i++;
                }
                LoggingService.Info("Show Parameters over");
                if (context.Parameters.Count > k)
                {
                    sysValue = context.Parameters[k];
                }
            }
            else
            {
                // "[source]" takes the parent thread's content, and any other non-numeric name
                // gives "".
                if (xmlItem.SystemValueName == "[source]")
                {
                    sysValue = context.ParentThread.Content;
                }
            }
            return sysValue;
        }
        /// <summary>
        /// Parse string through the scrapy Item template
        /// </summary>
        /// <param name="content">Source HTML</param>
        /// <param name="blockItems">Scrapy template</param>
        public override List<Dictionary<string, string>> GetData(ThreadContext context ,string content, List<HtmlBlockItem> blockItems)
        {
            // An empty or whitespace-only block gives an empty list rather than an error.
            string blockContent = Location.GetBlock(content);
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();

            if (blockContent == null || blockContent.Trim()=="")
                return result;

            XmlNodeList nodes;
          try
	        {
                if (contentIsXml)
                {
                    XmlDocument xDoc = new XmlDocument();
                    // Without a resolver, the document loads without fetching external resources
                    // such as a DTD.
                    xDoc.XmlResolver = null;

                    // Every ampersand is escaped so bare ones in the text do not stop LoadXml, and
                    // entity references get escaped too: "&lt;" in the block is read back as the
                    // literal text "&lt;".
                    blockContent = blockContent.Replace("&", "&amp;");
                    xDoc.LoadXml(blockContent);
                    
                    nodes = xDoc.SelectNodes(this.RootPath);
                }
                else
                {
                    HtmlParser p = new HtmlParser(blockContent);

                    nodes = p.XmlDocument.ChildNodes[1].SelectNodes(this.RootPath);

                }
            }
	        catch (Exception)
	        {
                // Any parse or XPath failure is logged with the block text, and no rows are
                // returned.
                LoggingService.Error("Parse data error. \r\nBlock:"+blockContent);
                return result;
	        }


            for (int i = 0; i < nodes.Count; i++)
            {
                // Each row starts from BuildRow(context), and every field found is then added to
                // it.
                var row = BuildRow(context);

                foreach (HtmlBlockItem item in blockItems)
                {
                    HtmlXmlBlockItem xmlItem = item as HtmlXmlBlockItem;

                    try
                    {
                        string value = "";


                        // System values come from the context rather than the node. Other items
                        // read the node by Xpath and fall back to BackupXpath.
                        if (xmlItem.IsSystemValue)
                        {
                            value = GetSystemValue(context, xmlItem);
                        }
                        else
                            value = XmlDataService.GetXmlNodeValue(nodes[i], xmlItem.Xpath, xmlItem.BackupXpath, xmlItem.ValueType,"");


                        // Processors run in list order, each one taking the previous one's output
                        // along with the context parameters.
                        foreach (IStringProcessor processor in xmlItem.ProcessorList)
                        {
                            if (processor != null)
                                value = processor.Process(value,context.Parameters);
                            else
                                Console.Out.WriteLine("OK");
                        }


                        row[xmlItem.Fieldname] = value;
                    }
                    catch (Exception e)
                    {
                        // A failing field is only logged, so its key is left out and the row is
                        // still added.
                        LoggingService.Error("get data error, fieldname:" + xmlItem.Fieldname, e);
                    }
                }                

                result.Add(row);

            }          

            return result;
        }



        #region IExtractBlock interface

        public override  IBlockViewControl GetViewControl()
        {
            return control;
        }

        /// <summary>
        /// The clone is a copy made by serializing this block to XML and reading it back as a new
        /// HtmlXmlBlock.
        /// </summary>
        public override HtmlBlock CloneBlock()
        {
            StringBuilder sb = new StringBuilder();
          
            sb.Append(XmlSerializationHelper.SerializeObject(this));
            
            return XmlSerializationHelper.DeserializeObject<HtmlXmlBlock>(sb);
        }
     #endregion
    }
}
