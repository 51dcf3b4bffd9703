namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 一行数据在各存储之间传递的状态：取消保存、重复的行。
    /// </summary>
    public class RowContext
    {
        public bool Cancel;

        public bool IsRepeatRow;
    }
}
