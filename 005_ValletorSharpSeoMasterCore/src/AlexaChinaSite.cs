/*
 * Looks up a site's information page and pulls out the number that follows the China flag image,
 * serving as a rank provider. GetRank builds the page address with GetQuerySiteUrl, fetches it
 * through the cached getter, cuts out a text block and normalizes it to an integer string. Any
 * failure along the way gives "0". The link-query and search-URL members throw, and the
 * search-result member returns null.
 */
using System;
using System.Data;

namespace Valletor.SharpSeoMaster.Core
{
	
	public class AlexaChinaSite:AbstractQueryEngine,IRank
	{
        override protected string PageID
        {
            get
            {
                return "d3d72583-c22a-46c6-a26a-70ab4765756b";
            }
        }

        public override string GetQuerySiteUrl(string siteurl)
        {
            return "http://www.alexa.com/siteinfo/" + siteurl;
        }

        public override string Name
        {
            get
            {
                return "Alexa";
            }
        }

        public override string Website
        {
            get
            {
                return "www.alexa.com";
            }
        }

        public override string Icon
        {
            get
            {
                return "";
            }
        }

        #region IRank 成员

        public string GetRank(string site)
        {
            string alexaHtml, alexaRank;
            try
            {
                alexaHtml = CachedHtmlGetter.GetHtml(GetQuerySiteUrl(site), "utf-8", "");
                // Takes the text between the flag image tag and the next closing div, with "0" as
                // the last GetBlock argument.
                alexaRank = GetBlock(alexaHtml, "alt=\"China Flag\"/>", "</div>", false, "0");
                // Strips whitespace and thousands separators, so " 1,234 " becomes "1234".
                alexaRank = alexaRank.Trim().Replace(",", "");
                // Round-trips through int.Parse, so any non-integer text throws into the catch,
                // and leading zeros drop ("0042" gives "42").
                alexaRank = int.Parse(alexaRank).ToString();
            }
            catch
            {
                alexaRank = "0";
            }
            return alexaRank;
        }

        public override string SearchEngineName
        {
            get { return "Alexa"; }
        }

        public string RankName
        {
            get { return "Alexa国内排名"; }
        }

        #endregion

        public bool Desc
        {
            get { return false; }
        }

        public override string GetQueryLinkUrl(string siteurl)
        {
            throw new NotSupportedException();
        }

        public override string GetSearchUrl(string keyword)
        {
            throw new NotSupportedException();
        }

        public override DataTable GetSearchResult(string keyword, int from, int count)
        {
            // Returns null instead of throwing, unlike the two URL members above.
            return null;
        }
    }

}
