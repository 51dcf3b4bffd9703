using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 任务的数据集：采集的数据表。表结构随任务保存（Schema），数据在 DataSet 中。
    /// </summary>
    public class DataSetManager : Node, IFolder
    {
        DataSet dataSet = new DataSet();
        List<Table> tables = new List<Table>();

        public DataSetManager()
        {
            Name = "DataSet";
        }

        [XmlIgnore]
        public DataSet DataSet
        {
            get { return dataSet; }
        }

        /// <summary>
        /// 数据集的 XML 架构，保存和载入任务时使用。
        /// </summary>
        public string Schema
        {
            get { return dataSet.GetXmlSchema(); }
            set
            {
                dataSet = new DataSet();
                tables.Clear();
                dataSet.ReadXmlSchema(new StringReader(value));
                foreach (DataTable dt in dataSet.Tables)
                {
                    Table table = new Table(dt);
                    table.Parent = this;
                    tables.Add(table);
                }
            }
        }

        [XmlIgnore]
        public List<Table> Tables
        {
            get { return tables; }
        }

        /// <summary>
        /// 按名字取表，没有时返回 null。
        /// </summary>
        public Table this[string name]
        {
            get
            {
                foreach (Table table in tables)
                {
                    if (table.Name == name)
                    {
                        return table;
                    }
                }
                return null;
            }
        }

        public Table AddTable(string name)
        {
            Table table = new Table(dataSet.Tables.Add(name));
            table.Parent = this;
            tables.Add(table);
            return table;
        }

        public void addChild(Node child)
        {
            Table table = (Table)child;
            dataSet.Tables.Add(table.DataTable);
            table.Parent = this;
            tables.Add(table);
        }

        public void removeChild(Node child)
        {
            Table table = (Table)child;
            dataSet.Tables.Remove(table.DataTable);
            table.Parent = null;
            tables.Remove(table);
        }

        [XmlIgnore]
        public Node[] Children
        {
            get { return tables.ToArray(); }
        }
    }
}
