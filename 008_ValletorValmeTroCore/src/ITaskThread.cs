namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 任务中的一个采集线程。
    /// </summary>
    public interface ITaskThread
    {
        string DisplayName { get; }

        string Status { get; }

        string StatusMessage { get; }

        /// <summary>
        /// 线程取得的页面内容。
        /// </summary>
        string Content { get; }

        void Run();
    }
}
