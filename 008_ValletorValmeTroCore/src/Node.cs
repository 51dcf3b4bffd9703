using System.Xml.Serialization;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 工作区树中的节点。Parent 不参与序列化，由父节点的 addChild 设置。
    /// </summary>
    public class Node : Locatable
    {
        IFolder parent;

        [XmlIgnore]
        public IFolder Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// 节点在工作区树中的图标。
        /// </summary>
        [XmlIgnore]
        public virtual int ImageIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// 沿 Parent 向上找第一个 T 类型的节点，找不到时返回 null。
        /// </summary>
        public T GetParent<T>() where T : class
        {
            object p = parent;
            while (p != null)
            {
                if (p is T)
                {
                    return (T)p;
                }
                Node node = p as Node;
                p = node == null ? null : node.Parent;
            }
            return null;
        }

        /// <summary>
        /// 移除节点之前先移除它的全部子节点。
        /// </summary>
        public void RemoveChildren(Node node)
        {
            IFolder folder = node as IFolder;
            if (folder != null)
            {
                foreach (Node child in folder.Children)
                {
                    folder.removeChild(child);
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
