using System.Collections.Generic;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 按名字索引的线程组列表。
    /// </summary>
    public class TaskThreadGroupList : List<TaskThreadGroup>
    {
        /// <summary>
        /// 加入一个组；同名的组已存在时不再加入。
        /// </summary>
        public void AddGroup(string name)
        {
            if (this[name] == null)
            {
                Add(new TaskThreadGroup(name));
            }
        }

        public TaskThreadGroup this[string name]
        {
            get
            {
                foreach (TaskThreadGroup group in this)
                {
                    if (group.Name == name)
                    {
                        return group;
                    }
                }
                return null;
            }
        }
    }
}
