using System.Data;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 表中的一列。加入表之后名字与它的 DataColumn 同步。
    /// </summary>
    public class Column : Node
    {
        DataColumn dataColumn;

        public Column()
        {
        }

        public Column(DataColumn dataColumn)
        {
            this.dataColumn = dataColumn;
        }

        internal void Attach(DataColumn dataColumn)
        {
            this.dataColumn = dataColumn;
        }

        public override string Name
        {
            get { return dataColumn == null ? base.Name : dataColumn.ColumnName; }
            set
            {
                if (dataColumn == null)
                {
                    base.Name = value;
                }
                else
                {
                    dataColumn.ColumnName = value;
                }
            }
        }
    }
}
