/*
 * Turns an object into an XML element tree by reflection, and also appends objects or string lists
 * to XML documents as attribute rows. The constructor validates its input, creates a private
 * XmlDocument and builds Node at once through BuildObjectXMlTree. That builder recurses over the
 * public instance properties and fields declared on the value's own type. Recursion stops at
 * values ObjectCanToString accepts, or at the depth limit, and such values are written as element
 * text with ToString. The static Collection2XmlDocument and StringArrayToXmlDocument work on a
 * document they are given or create, adding one element per row with its values in attributes.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

namespace Lorveto.RapidDevelopSuit.Utilities
{
    /// <summary>
    /// Convert Object To Xml Node
    /// </summary>
    public class Object2XmlNode
    {

        private object _object;
        private int _depth;
        private string _objectName;

        /// <summary>
        /// Owner document for every node the builder creates. Node belongs to it, so a caller
        /// putting Node into another document must import it there.
        /// </summary>
        private XmlDocument _document;
        private XmlNode _node;
        
        /// <summary>
        /// Convert Object Constructor
        /// </summary>
        /// <param name="source">the object to convert</param>
        /// <param name="objectName">Object Name></param>
        /// <param name="depth">the rank to be coverted</param>
        public Object2XmlNode(object source, string objectName, int depth)
        {
            // Check arguments
            Assertion.IsNotNull(source, "source");
            Assertion.IsNotNull(objectName, "objectName");
            Assertion.IsNotEmpty(objectName, "objectName");
            // Depth must be 1 to 15. It counts how many levels are expanded, so with depth 1 the
            // root's members become elements that hold only their ToString text.
            if (depth > 15 || depth <= 0)
                throw new ArgumentOutOfRangeException("depth", "Depth is out range");

            // assignments
            _object = source;
            _depth = depth;
            _objectName = objectName;

            _document = new XmlDocument();
            // The root is built at level 0, with objectName as its element name.
            _node = BuildObjectXMlTree(_objectName, _object, 0);
        }

        /// <summary>
        /// Xml Node
        /// </summary>
        public XmlNode Node
        {
            get { return _node; }
        }


        /// <summary>
        /// Has ToString Method
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool HasToStringMethod(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            bool hasToStringMethod = false;

            try
            {
                // DeclaredOnly limits the search to the type itself. A class that inherits
                // ToString without overriding it counts as having none and is expanded member by
                // member.
                MethodInfo mi = type.GetMethod("ToString",
                                               BindingFlags.DeclaredOnly
                                               | BindingFlags.Instance
                                               | BindingFlags.Public);
                if (mi != null)
                    hasToStringMethod = true;
            }
            catch (AmbiguousMatchException)
            {
                // Types that declare several public ToString overloads, such as int with
                // ToString() and ToString(string), make GetMethod ambiguous. That still means the
                // type declares one, so the result is true.
                hasToStringMethod = true;
            }

            return hasToStringMethod;
        }

        /// <summary>
        /// Object can to string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ObjectCanToString(object value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            // Enums are accepted directly, since an enum type declares no ToString of its own and
            // would otherwise be expanded.
            if (value is System.Enum)
                return true;
            Type type = value.GetType();
            return HasToStringMethod(type);
        }

        private XmlNode BuildObjectXMlTree(string elemetName,
                                           object value,
                                           int currentLevel)
        {
            // An XmlNode value is copied in deep with ImportNode so it becomes owned by this
            // builder's document, and it keeps its own name rather than taking elemetName.
            XmlNode node = value as XmlNode;
            if( node != null)
            {
                return _document.ImportNode(node, true);
            }

            bool valueCanToString = ObjectCanToString(value);
            XmlNode current = _document.CreateElement(elemetName);

            // Expansion happens only for values without their own ToString and only while
            // currentLevel is below _depth; everything else becomes a text element.
            if ((!valueCanToString) && (currentLevel < _depth))
            {
                Type objType = value.GetType();

                PropertyInfo[] properties =
                    objType.GetProperties(BindingFlags.DeclaredOnly |
                                          BindingFlags.Instance |
                                          BindingFlags.Public);

                for (int i = 0; i < properties.GetLength(0); i++)
                {
                    object propValue = null;

                    try
                    {
                        //属性索引器会引起异常
                        propValue = properties[i].GetValue(value, null);
                        // Each child is built one level deeper. A null property value makes
                        // ObjectCanToString throw, which lands in the catch below, so null members
                        // come out as empty elements.
                        current.AppendChild(BuildObjectXMlTree(properties[i].Name,
                                                               propValue,
                                                               currentLevel + 1)
                                            );
                    }
                    catch
                    {
                        // Getters that need index arguments or that throw, and failures deeper in
                        // the child's subtree, all fall back to an empty element with the member's
                        // name, so one bad member never stops the rest.
                        current.AppendChild(BuildObjectXMlTree(properties[i].Name, "", currentLevel + 1));
                    }

                }

                // Public fields are added after the properties, so all property elements come
                // first in the output.
                FieldInfo[] fields =
                    objType.GetFields(BindingFlags.DeclaredOnly |
                                          BindingFlags.Instance |
                                          BindingFlags.Public);

                for (int i = 0; i < fields.GetLength(0); i++)
                {

                    object fieldValue = null;
                    try
                    {
                        fieldValue = fields[i].GetValue(value);
                        current.AppendChild(BuildObjectXMlTree(fields[i].Name, fieldValue, currentLevel + 1));
                    }
                    catch
                    {
                        current.AppendChild(BuildObjectXMlTree(fields[i].Name, "", currentLevel + 1));
                    }
                }
            }
            else
            {
                // this node can toString or this rank has reached the depth
                current.InnerText = value.ToString();
            }

            return current;
        }

        /// <summary>
        /// 将对象转换成XML文档中的一个节点
        /// </summary>
        /// <param name="source"></param>
        /// <param name="doc"></param>
        /// <param name="rootPath"></param>
        /// <param name="rowName"></param>
        public static void Collection2XmlDocument(object source,
                                                  ref XmlDocument doc,
                                                  string rootPath,
                                                  string rowName)
        {
            // rootPath is an XPath into doc, and the row is appended under the first node it
            // selects.
            XmlNode root = doc.SelectSingleNode(rootPath);

            // 如果是XmlNode则直接将对象插入
            XmlNode node = source as XmlNode;
            if (node != null)
            {
                // An XmlNode source is imported as it is, instead of being read as properties.
                root.AppendChild(doc.ImportNode(node, true));
            }
            else
            {
                Type objType = source.GetType();
                // Each object becomes one rowName element whose attributes carry its declared
                // public property values. For a Name and an Age property the row looks like <Row
                // Name="x" Age="3" />.
                XmlNode current = doc.CreateElement(rowName);

                PropertyInfo[] properties =
                    objType.GetProperties(BindingFlags.DeclaredOnly |
                                          BindingFlags.Instance |
                                          BindingFlags.Public);

                for (int i = 0; i < properties.GetLength(0); i++)
                {
                    object propValue = null;
                    try
                    {
                        propValue = properties[i].GetValue(source, null);
                        XmlAttribute attr = doc.CreateAttribute(properties[i].Name);
                        if ( propValue != null )
                        {
                            attr.Value = propValue.ToString();
                        }
                        else
                        {
                            // A null property value is written as an empty attribute rather than
                            // being left out.
                            attr.Value = string.Empty;
                        }
                        
                        current.Attributes.Append(attr);
                        
                    }
                    catch
                    {
                        // Unlike BuildObjectXMlTree, a getter failure here aborts the whole row
                        // with ArgumentException, and nothing is appended.
                        throw new ArgumentException("错误的属性信息");                                        
                    }
                }

                root.AppendChild(current);
            }
        }

        /// <summary>
        /// 转换成XmlDocument
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="rootPath"></param>
        /// <param name="rowName"></param>
        /// <returns></returns>
        public static XmlDocument StringArrayToXmlDocument(string[] dataList,
            string rootPath,
            string rowName)
        {
            return StringArrayToXmlDocument(dataList, rootPath, rowName, "Name");
        }

        /// <summary>
        /// 转换成XmlDocument
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="rootPath"></param>
        /// <param name="rowName"></param>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        public static XmlDocument StringArrayToXmlDocument(string[] dataList,
            string rootPath,
            string rowName,
            string attributeName)
        {
            //构建XML文档
            XmlDocument doc = new XmlDocument();
            // The root node is written through XmlDocumentHelper and then looked up by the same
            // path to serve as the parent of every row.
            XmlDocumentHelper.AppendText(doc, rootPath, "");

            XmlNode root = doc.SelectSingleNode(rootPath);
            //导入XML
            for (int i = 0; i < dataList.Length; i++)
            {
                // Each string becomes one empty rowName element with the string in a single
                // attribute. {"a","b"} with rowName Item and the default attribute gives <Item
                // Name="a" /><Item Name="b" />.
                XmlNode node = doc.CreateElement(rowName);
                XmlAttribute att = doc.CreateAttribute(attributeName);
                att.Value = dataList[i];
                node.Attributes.Append(att);
                root.AppendChild(node);
            }

            return doc;
        }
    }
}
