namespace Valletor.ValmeTro.Nface
{
    /// <summary>
    /// 显示输入对象的视图，内容提供者在输入改变时收到它。
    /// </summary>
    public class Viewer
    {
    }
}
