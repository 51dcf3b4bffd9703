using System.Collections.Generic;
using System.Data;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 数据集中的一张表，名字和列与它的 DataTable 同步。
    /// </summary>
    public class Table : Node, IFolder
    {
        DataTable dataTable;
        List<Column> columns = new List<Column>();

        public Table()
            : this(new DataTable())
        {
        }

        public Table(DataTable dataTable)
        {
            this.dataTable = dataTable;
            foreach (DataColumn dc in dataTable.Columns)
            {
                Column column = new Column(dc);
                column.Parent = this;
                columns.Add(column);
            }
        }

        public DataTable DataTable
        {
            get { return dataTable; }
        }

        public override string Name
        {
            get { return dataTable.TableName; }
            set { dataTable.TableName = value; }
        }

        public List<Column> Columns
        {
            get { return columns; }
        }

        /// <summary>
        /// 按名字取列，没有时返回 null。
        /// </summary>
        public Column this[string name]
        {
            get
            {
                foreach (Column column in columns)
                {
                    if (column.Name == name)
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 修改列名。原列不存在或新名字已被使用时返回 false，不作修改。
        /// </summary>
        public bool ColumnRename(string oldName, string newName)
        {
            Column column = this[oldName];
            if (column == null || string.IsNullOrEmpty(newName) || this[newName] != null)
            {
                return false;
            }
            column.Name = newName;
            return true;
        }

        public void addChild(Node child)
        {
            Column column = (Column)child;
            column.Attach(dataTable.Columns.Add(column.Name));
            column.Parent = this;
            columns.Add(column);
        }

        public void removeChild(Node child)
        {
            Column column = (Column)child;
            dataTable.Columns.Remove(column.Name);
            column.Parent = null;
            columns.Remove(column);
        }

        public Node[] Children
        {
            get { return columns.ToArray(); }
        }
    }
}
