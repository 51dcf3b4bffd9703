using System;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 从页面中提取的链接：地址和标题。
    /// </summary>
    public class UrlItem
    {
        public string Url;
        public string Name;
        public Uri Uri;

        public UrlItem()
        {
        }

        public UrlItem(string url, string name)
        {
            this.Url = url;
            this.Name = name;
        }

        public UrlItem(string href, string title, Uri uri)
        {
            this.Url = href;
            this.Name = title;
            this.Uri = uri;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
