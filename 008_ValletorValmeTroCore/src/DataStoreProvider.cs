using System.Collections.Generic;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 数据存储：接收任务采集的每一行。随任务保存时保存 Serialize 的文本，载入时由 Deserialize 还原。
    /// </summary>
    public abstract class DataStoreProvider : Node
    {
        string id;

        /// <summary>
        /// 存储类型的标识。
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public abstract void Init(DataSetManager dataSet);

        public abstract DataStoreProvider Deserialize(string content);

        public abstract string Serialize();

        public abstract void BeforeExecute();

        public abstract void AfterExecute();

        public abstract void BeforeTable(string table);

        public abstract void AfterTable(string table);

        public abstract void BeforeAddRow(string table, Dictionary<string, string> row, RowContext context);

        public abstract void AddRow(string table, Dictionary<string, string> row, RowContext context);

        public abstract void AfterAddRow(string table, Dictionary<string, string> row, RowContext context);
    }
}
