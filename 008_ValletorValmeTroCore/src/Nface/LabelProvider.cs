namespace Valletor.ValmeTro.Nface
{
    /// <summary>
    /// 树视图的标签提供者：节点的文字和图标。
    /// </summary>
    public abstract class LabelProvider
    {
        public abstract string getText(object obj);

        public virtual int getImageIndex(object obj)
        {
            return 0;
        }
    }
}
