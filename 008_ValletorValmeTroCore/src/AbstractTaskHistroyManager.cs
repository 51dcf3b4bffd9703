namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 任务的抓取历史：已抓取的地址及其内容。
    /// </summary>
    public abstract class AbstractTaskHistroyManager
    {
        public abstract void Add(string item, string content);

        public abstract bool Contains(string item);

        public abstract string GetContent(string item);

        public abstract void Clear();

        public abstract void Save();
    }
}
