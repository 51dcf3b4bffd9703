/*
 * Reads and builds parts of an XmlDocument addressed by slash-separated paths. CreateNode walks a
 * path one segment at a time, adds any missing elements and empties the last one. AppendText and
 * CopyNode fall back on it (CopyNode through AppendText) when their target path does not exist
 * yet.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml;

namespace Lorveto.RapidDevelopSuit.Utilities
{

	/// <summary>
	/// Xml文档工具
	/// </summary>
	public class XmlDocumentHelper
	{

		#region 常量
		/// <summary>
		/// XPath分隔符
		/// </summary>
		public const char XPathSeparator = '/';
		#endregion

		/// <summary>
		/// 通过XPath创建节点(同时创建不存在的父节点)
		/// </summary>
		/// <param name="document"></param>
		/// <param name="xpath"></param>
		public static XmlNode CreateNode(XmlDocument document, string xpath)
		{

			// The loop skips index 0, so the path is expected to start with the separator: "/a/b"
			// splits into "", "a" and "b". A path with a single segment leaves the loop unrun, and
			// the document itself is emptied.
			string[] nodeNames = xpath.Split(XPathSeparator);

			StringBuilder currentNodeXpath = new StringBuilder();
			XmlNode currentNode = document;
			for (int i = 1; i < nodeNames.Length; ++i)
			{
				//创建节点(如果节点为空)
				XmlNode xmlNode = document.SelectSingleNode(currentNodeXpath + XPathSeparator.ToString() + nodeNames[i]);
				// Each level is looked up from the root by the path built so far, so for "/a/b"
				// the checks are "/a" and then "/a/b". A missing element is appended to the node
				// reached in the previous step.
				if (xmlNode == null)
				{
					XmlElement newNode = document.CreateElement(nodeNames[i]);
					currentNode.AppendChild(newNode);
				}				

				//获取下一子级节点
				currentNodeXpath.Append(XPathSeparator.ToString() + nodeNames[i]);
				// Re-selecting after any creation gives the parent for the next level; where
				// several siblings share a name, the first match is taken.
				currentNode = document.SelectSingleNode(currentNodeXpath.ToString());
			}
			//清空节点
			currentNode.RemoveAll();

			// This node has already lost its children and attributes, even if it existed before
			// the call.
			return currentNode;
		}

		/// <summary>
		/// 添加新节点
		/// </summary>
		/// <param name="document"></param>
		/// <param name="xpath"></param>
		/// <param name="text"></param>
		public static void AppendText(XmlDocument document, string xpath, string text)
		{
			XmlNode node = document.SelectSingleNode(xpath);
			if (node == null)
			{
				node = CreateNode(document, xpath);
			}
			// Setting InnerText replaces whatever child content the node had.
			node.InnerText = text;
		}

		/// <summary>
		/// 取指定节点的文本
		/// </summary>
		/// <param name="document"></param>
		/// <param name="xpath"></param>
		/// <returns></returns>
		public static string GetInnerText(XmlDocument document, string xpath)
		{
			XmlNode node = document.SelectSingleNode(xpath);
			if (node != null)
			{
				return node.InnerText;
			}
			return null;
		}

		/// <summary>
		/// 拷贝节点
		/// </summary>
		/// <param name="sourceDocument">源文档</param>
		/// <param name="sourceXpath">源路径</param>
		/// <param name="destDocument">目标文档</param>
		/// <param name="destXpath">目标路径</param>
		/// <param name="overwriteDestNode">覆盖目标节点(否则新增)</param>
		public static void CopyNode(XmlDocument sourceDocument, string sourceXpath, XmlDocument destDocument, string destXpath, bool overwriteDestNode)
		{
			XmlNode nodeSource = sourceDocument.SelectSingleNode(sourceXpath);
			// ImportNode deep-copies the source into the destination document's ownership, which
			// AppendChild needs for a node from another document.
			nodeSource = destDocument.ImportNode(nodeSource, true);

			XmlNode nodeDest = destDocument.SelectSingleNode(destXpath);
			if (nodeDest == null)
			{
				// Writing empty text creates the missing path, and the node is then looked up
				// again.
				AppendText(destDocument, destXpath, "");
				nodeDest = destDocument.SelectSingleNode(destXpath);
			}

			if (overwriteDestNode)
			{
				// Only children with the same name as the copied node are removed, and the list is
				// walked backwards.
				XmlNodeList destChildNodes = nodeDest.SelectNodes(nodeSource.Name);
				for (int i = destChildNodes.Count - 1; i >= 0; i--)
				{
					nodeDest.RemoveChild(destChildNodes[i]);
				}
			}
			nodeDest.AppendChild(nodeSource);
		}

		/// <summary>
		/// 获取当前xml节点的值
		/// </summary>
		/// <param name="xmlNodes">坐标</param>
		/// <returns>值集合</returns>
		public static ArrayList GetValueOfXmlNode(ArrayList xmlNodes)
		{
			int count = xmlNodes.Count;
			if (count == 0)
			{
				// An empty input yields null rather than an empty list.
				return null;
			}
			else
			{
				ArrayList revalue = new ArrayList();
				for (int i = 0; i < xmlNodes.Count; i++)
				{
					XmlAttribute xattr = xmlNodes[i] as XmlAttribute;
					if (xattr != null)
					{
						revalue.Add(xattr.Value);
					}
					else
					{
						// Items that are not attributes are cast to XmlNode and contribute their
						// combined text.
						revalue.Add(((System.Xml.XmlNode)xmlNodes[i]).InnerText);
					}
				}
				return revalue;
			}
		}

		/// <summary>
		/// 设置当前xml节点的属性
		/// </summary>
		/// <param name="attrbute">属性包对象</param>
		/// <param name="sourceNode">xml坐标</param>
		public static void SetItemAttrbute(Dictionary<string, object> attrbute, XmlNode sourceNode, XmlDocument doc)
		{
			XmlAttribute attrNode;
			foreach (string key in attrbute.Keys)
			{
				attrNode = doc.CreateAttribute(key);
				// Each value is stored as its ToString form. Appending an attribute whose name
				// already exists on the node replaces the old one.
				attrNode.Value = attrbute[key].ToString();
				sourceNode.Attributes.Append(attrNode);
				attrNode = null;
			}
		}
	}
}
