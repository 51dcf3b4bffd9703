namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 工作区中可以包含子节点的节点。
    /// </summary>
    public interface IFolder
    {
        void addChild(Node child);

        void removeChild(Node child);

        Node[] Children { get; }
    }
}
