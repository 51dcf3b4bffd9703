namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 任务的数据源（如 HTML 页面）：产生采集线程，保存抓取历史。
    /// 随任务保存时只保存 getContent 的文本，载入时由 load 还原。
    /// </summary>
    public abstract class DataSource : Node, IFolder
    {
        public abstract void addChild(Node child);

        public abstract void removeChild(Node child);

        public abstract Node[] Children { get; }

        [System.Xml.Serialization.XmlIgnore]
        public abstract DataReader DataReader { get; set; }

        public abstract TaskThreadGroupList GetTaskThreadGroupList();

        public abstract AbstractTaskHistroyManager TaskHistroyManager { get; }

        /// <summary>
        /// 由 getContent 的文本还原数据源。
        /// </summary>
        public abstract DataSource load(string content);

        public abstract string getContent();

        public abstract void GetData();
    }
}
