namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 内容绑定：为某类内容创建视图。由 /ValmeTro/ContentBindings 注册。
    /// </summary>
    public interface IContentBinding
    {
        bool CanCreateContent(IContent content);

        ITaskViewContent CreateContent(IContent content);
    }
}
