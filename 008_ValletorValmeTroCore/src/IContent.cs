namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 可以在工作台中打开的内容。ContentType 用来选择绑定。
    /// </summary>
    public interface IContent
    {
        string ContentType { get; }
    }
}
