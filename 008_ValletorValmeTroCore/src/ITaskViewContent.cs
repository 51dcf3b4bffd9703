namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 由内容绑定创建的视图，返回它所显示的内容。
    /// </summary>
    public interface ITaskViewContent
    {
        IContent getContent();
    }
}
