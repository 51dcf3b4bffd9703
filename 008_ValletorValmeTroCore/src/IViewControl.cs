namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 视图中的编辑控件，视图保存时调用 Save。
    /// </summary>
    public interface IViewControl
    {
        void Save();
    }
}
