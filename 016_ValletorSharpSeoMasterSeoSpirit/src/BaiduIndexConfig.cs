/*
 * Holds the keywords to scan as a plain mutable list. AddKeyword and RemoveKeyword act on
 * whichever list the Keywords property holds at the time.
 */
using System.Collections.Generic;
using System.Web;


using Valletor.ValmeTro.Core;
using ICSharpCode.Core;
using System.Windows.Forms;



namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 百度收录管理器
    /// </summary>
    public class BaiduIndexConfig : Locatable
    {
        private List<string> keywords = new List<string>();

        /// <summary>
        /// 需要扫的关键词
        /// </summary>
        public List<string> Keywords
        {
            get { return keywords; }
            // Assigning replaces the list itself, so later AddKeyword and RemoveKeyword calls act
            // on the assigned list.
            set { keywords = value; }
        }


        /// <summary>
        /// 添加一个关键词
        /// </summary>
        /// <param name="keyword"></param>
        public void AddKeyword(string keyword)
        {
            // Duplicates are kept, so a keyword added twice appears twice.
            this.keywords.Add(keyword);
        }

        public void RemoveKeyword(string keyword)
        {
            // Only the first equal entry is removed. A keyword that is absent leaves the list
            // unchanged.
            this.keywords.Remove(keyword);
        }
    }
}
