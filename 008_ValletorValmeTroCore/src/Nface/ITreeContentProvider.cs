namespace Valletor.ValmeTro.Nface
{
    /// <summary>
    /// 树视图的内容提供者：根元素、子元素和父元素。
    /// </summary>
    public interface ITreeContentProvider
    {
        void inputChanged(Viewer v, object oldInput, object newInput);

        void dispose();

        object[] getElements(object parent);

        object getParent(object child);

        object[] getChildren(object parent);

        bool hasChildren(object parent);
    }
}
