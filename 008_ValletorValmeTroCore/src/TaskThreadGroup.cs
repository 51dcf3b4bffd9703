using System.Collections.Generic;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 一组采集线程（一个页面的线程）。
    /// </summary>
    public class TaskThreadGroup
    {
        public string Name;

        public List<ITaskThread> Threads = new List<ITaskThread>();

        public TaskThreadGroup(string name)
        {
            Name = name;
        }
    }
}
