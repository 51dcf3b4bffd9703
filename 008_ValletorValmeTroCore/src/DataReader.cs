namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 读取页面内容。
    /// </summary>
    public abstract class DataReader
    {
        public abstract string getContent(string url, string encoding);
    }
}
