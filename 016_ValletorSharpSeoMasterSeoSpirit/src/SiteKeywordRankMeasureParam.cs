/*
 * Packs a search engine name and a keyword into one "engine|keyword" string and splits it back at
 * the first '|'.
 */
#region
using Valletor.ValmeTro.Measure;
#endregion
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 站点关键词排名的参数.
    /// </summary>
    public class SiteKeywordRankMeasureParam : MeasureParamSE
    {
        #region 方法

        /// <summary>
        /// engine|keyword, the form the stored keyword ranks are looked up by.
        /// </summary>
        public override string Serialize()
        {
            return SearchEngineName + "|" + Keyword;
        }

        public override object Deserialize(string content)
        {
            // Null content is treated as empty; without a '|' the whole content becomes the engine
            // name and Keyword is null; "a|b|c" gives engine "a" and keyword "b|c".
            int i = (content ?? "").IndexOf('|');
            SearchEngineName = i < 0 ? content : content.Substring(0, i);
            Keyword = i < 0 ? null : content.Substring(i + 1);
            return this;
        }

       
        #endregion

        #region 属性

        public string Keyword { get; set; }
        #endregion
    }
}
