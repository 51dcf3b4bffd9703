using System;
using System.Collections.Generic;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 工作区：全部任务的根节点。任务由 CacheManager&lt;Task&gt; 保存；
    /// addNode、removeNode、refreshNode 更新工作区树，通知显示它的视图，并保存改动所在的任务。
    /// </summary>
    public class Workspace : Node, IFolder
    {
        static Workspace instance;
        List<Task> tasks = new List<Task>();

        public static Workspace Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Workspace();
                    foreach (Task task in CacheManager<Task>.Instance.GetAll())
                    {
                        task.Parent = instance;
                        instance.tasks.Add(task);
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 树中加入了节点：参数为父节点和新节点。
        /// </summary>
        public event Action<IFolder, Node> NodeAdded;
        /// <summary>
        /// 树中移除了节点。
        /// </summary>
        public event Action<IFolder, Node> NodeRemoved;
        /// <summary>
        /// 节点需要重新显示。
        /// </summary>
        public event Action<Node> NodeRefreshed;

        public Workspace()
        {
            Name = "Workspace";
        }

        public void addChild(Node child)
        {
            Task task = (Task)child;
            if (!tasks.Contains(task))
            {
                tasks.Add(task);
            }
            task.Parent = this;
            task.Save();
        }

        public void removeChild(Node child)
        {
            Task task = (Task)child;
            tasks.Remove(task);
            task.Parent = null;
            CacheManager<Task>.Instance.Remove(task);
        }

        public Node[] Children
        {
            get { return tasks.ToArray(); }
        }

        /// <summary>
        /// 在父节点下显示新节点（节点已由调用者加入父节点）。
        /// </summary>
        public void addNode(IFolder parent, Node node)
        {
            if (NodeAdded != null)
            {
                NodeAdded(parent, node);
            }
            SaveTask(node);
        }

        /// <summary>
        /// 从父节点中移除节点，并从树中移除。
        /// </summary>
        public void removeNode(IFolder parent, Node node)
        {
            if (parent != null)
            {
                parent.removeChild(node);
            }
            if (NodeRemoved != null)
            {
                NodeRemoved(parent, node);
            }
            SaveTask(parent as Node);
        }

        public void refreshNode(Node node)
        {
            if (NodeRefreshed != null)
            {
                NodeRefreshed(node);
            }
            SaveTask(node);
        }

        /// <summary>
        /// 保存节点所在的任务（只保存工作区中的任务）。
        /// </summary>
        static void SaveTask(Node node)
        {
            Task task = node as Task;
            if (task == null && node != null)
            {
                task = node.GetParent<Task>();
            }
            if (task != null && task.Parent != null)
            {
                task.Save();
            }
        }
    }
}
