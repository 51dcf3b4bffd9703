using System;
using System.Collections.Generic;
using System.Reflection;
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

        /// <summary>
        /// 数据源和数据存储随任务保存为 "类型|内容"：数据源用 getContent/load，数据存储用 Serialize/Deserialize。
        /// </summary>
        public string[] NodeContents
        {
            get
            {
                List<string> contents = new List<string>();
                foreach (Node child in children)
                {
                    string content = child is DataSource ? ((DataSource)child).getContent() : ((DataStoreProvider)child).Serialize();
                    contents.Add(child.GetType().AssemblyQualifiedName + "|" + content);
                }
                return contents.ToArray();
            }
            set
            {
                children.Clear();
                foreach (string item in value)
                {
                    int index = item.IndexOf('|');
                    // the add-in assemblies may be loaded from their own folders: look among the loaded ones first
                    Type type = Type.GetType(item.Substring(0, index),
                        name => Array.Find(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == name.Name) ?? Assembly.Load(name),
                        null, true);
                    object prototype = Activator.CreateInstance(type);
                    string content = item.Substring(index + 1);
                    addChild(prototype is DataSource ? (Node)((DataSource)prototype).load(content) : ((DataStoreProvider)prototype).Deserialize(content));
                }
            }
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
