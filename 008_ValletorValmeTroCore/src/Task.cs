using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 采集任务：工作区中的一个节点，包含数据集及其数据源、数据存储。
    /// </summary>
    public class Task : Node, IFolder
    {
        DataSetManager dataSet;
        List<Node> children = new List<Node>();

        public Task()
        {
            DataSet = new DataSetManager();
        }

        public Task(string name)
            : this()
        {
            Name = name;
        }

        /// <summary>
        /// 任务的唯一编号（即 ID）。
        /// </summary>
        [XmlIgnore]
        public Guid Uid
        {
            get { return new Guid(ID); }
        }

        public DataSetManager DataSet
        {
            get { return dataSet; }
            set
            {
                dataSet = value;
                dataSet.Parent = this;
            }
        }

        public void Save()
        {
            CacheManager<Task>.Instance.Save(this);
        }

        public void addChild(Node child)
        {
            if (child is DataSetManager)
            {
                DataSet = (DataSetManager)child;
                return;
            }
            children.Add(child);
            child.Parent = this;
        }

        public void removeChild(Node child)
        {
            RemoveChildren(child);
            children.Remove(child);
            child.Parent = null;
        }

        [XmlIgnore]
        public Node[] Children
        {
            get
            {
                List<Node> nodes = new List<Node>();
                nodes.Add(dataSet);
                nodes.AddRange(children);
                return nodes.ToArray();
            }
        }
    }
}
