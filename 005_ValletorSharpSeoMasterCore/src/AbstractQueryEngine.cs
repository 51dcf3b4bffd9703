/*
 * Base for search-engine queries: subclasses supply the query URLs and page IDs, and this class
 * fetches HTML, parses it with a cached page definition into a DataSet, and reads counts or ranked
 * rows from it. Counts flow from GetSiteCount or GetLinkCount to GetValue, then GetDataSet, then
 * GetContent, and the result is the digits from the first row of the "data" table. GetKeywordRank
 * pages through the subclass's GetSearchResult and lets GetFilterResult find the first row whose
 * host matches the target site.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Valletor.ValmeTro.HtmlDataSource;
using System.Data;
using System.Net;
using Valletor.ValmeTro.Core;
using System.Threading;
namespace Valletor.SharpSeoMaster.Core
{
    public abstract class AbstractQueryEngine:IQueryEngineSite,IQuerySite,IQueryLink
    {
        protected abstract string PageID { get; }
        public abstract string GetQuerySiteUrl(string siteurl);
        public abstract string Name { get; }
        public abstract string Website { get; }
        public abstract string Icon { get; }
        public abstract string GetQueryLinkUrl(string siteurl);
        public abstract DataTable GetSearchResult(string keyword, int from, int count);
        public abstract string GetSearchUrl(string keyword);
        public abstract string SearchEngineName { get; }
        /// <summary>
        /// URL prefix of ad results, which GetFilterResult skips and leaves out of positions; the
        /// empty default turns skipping off.
        /// </summary>
        protected virtual string AdUrlStartWith { get { return ""; } }
        protected DataSet GetDataSet(string pageid,string url,string cookie)
        {
            return GetDataSet(pageid,url, cookie, null);
        }
        /// <summary>
        /// Without a cached definition for pageid nothing is fetched and ds comes back as given.
        /// Passing one ds to several calls gathers tables across pages, as SogouSite does.
        /// </summary>
        public DataSet GetDataSet(string pageid, string url, string cookie, DataSet ds)
        {
            HtmlContentPage page=null;
            if (ds == null)
            {
                ds = new DataSet();
            }

            page = CacheManager<HtmlContentPage>.Instance.GetItem(pageid);
            if (page != null)
            {
                string html = GetContent(url, page.Encoding, cookie);
                ThreadContext context = new ThreadContext();
                context.Parameters.Add(url);
                HtmlPageDataExtractor.NewInstance.GetDataSet(page, html, ds, context);
            }
            return ds;
        }
        protected string GetValue(string pageid, string url, string cookie, string tablename, string columnname)
        {
            return GetValue(pageid, url, cookie, tablename, columnname, true);
        }
        /// <summary>
        /// Returns the text from the first starttag to the first endtag after it, with or without
        /// the tags: for "a&lt;b&gt;x&lt;/b&gt;", start 1 and end 5 give "x" or
        /// "&lt;b&gt;x&lt;/b&gt;". Either tag missing gives defaultvalue.
        /// </summary>
        public string GetBlock(string content,string starttag,string endtag,bool includetag, string defaultvalue)
        {
            int start=content.IndexOf(starttag);
            if (start<0)
            {
                return defaultvalue;
            }
            // The search starts at the start tag itself, so an end tag found inside it gives a
            // negative length, which the catch turns into defaultvalue.
            int end=content.IndexOf(endtag,start);
            if (end<0)
            {
                return defaultvalue; 
            }
            try
            {
                if (includetag)
                {
                    return content.Substring(start, end-start+endtag.Length);
                }
                return content.Substring(start+starttag.Length, end - start-starttag.Length);
            }
            catch
            {
                return defaultvalue;
            }
            
        }

        /// <summary>
        /// Keeps the first run of digits, skipping spaces and commas within it and anything before
        /// it; any other character after a digit ends the scan. "About 1,234 results" gives "1234",
        /// and text without digits gives "".
        /// </summary>
        private string GetNumber(string source)
        {
            string result = "";
            char c;
            char[] cs = source.ToCharArray();
            for (int i = 0; i < cs.Length; i++)
            {
                c = cs[i];
                if (char.IsDigit(c))
                {
                    result += c;
                }
                else
                {
                    if (result != "" && c!=' ' && c!=',')
                    {
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// A missing table, no rows or a missing column gives INFO_NOMATCH_RESULT, but with
        /// isnumber a value without digits gives "". Exceptions thrown by GetDataSet happen before
        /// the try and reach the caller.
        /// </summary>
        protected string GetValue(string pageid, string url, string cookie, string tablename, string columnname,bool isnumber)
        {
            DataSet ds = GetDataSet(pageid,url, cookie);
            try
            {
                DataTable t = ds.Tables[tablename];
                if (t != null)
                {
                    string result = t.Rows[0][columnname].ToString();
                    if (isnumber)
                    {
                        result = GetNumber(result);
                    }
                    return result;
                }
            }
            catch
            {
            }
            return INFO_NOMATCH_RESULT;
        }
        public virtual string GetContent(string url, string encoding, string cookie)
        {
            return GetContent(url, encoding, cookie, null, null, null, null, null);
        }
        /// <summary>
        /// Up to three attempts, each failure logged to the console with its attempt number, url
        /// and message; after the third the result is "". A thread abort returns "" at once.
        /// </summary>
        public virtual string GetContent(string url, string encoding, string cookie,string agent,CookieContainer cc,byte[] postbytes,string contenttype,string referer)
        {
            string temp="";
            for (int i = 1; i <= 3; i++)
            {
              
                try
                {
                    temp = HttpService.GetHtml(url, encoding, cookie, agent, cc, postbytes, contenttype,referer,null, true);
                    return temp;
                }
                catch(System.Threading.ThreadAbortException)
                {
                    return "";
                }
                catch (Exception ex)
                {
                    Console.Out.WriteLine("第" + i + "次获取【" + url + "】失败。" + ex.Message);
                }
                Console.Out.WriteLine("重试第" + i + "次"); 
            }
            return temp;
        }

        /// <summary>
        /// Digits of data.num from the site query page, or "-" when nothing is extracted;
        /// GetLinkCount does the same with the link query.
        /// </summary>
        public virtual string GetSiteCount(string siteurl)
        {
            return GetValue(PageID, GetQuerySiteUrl(siteurl), "", "data", "num");
        }
        public virtual string GetLinkCount(string siteurl)
        {
            return GetValue(PageID, GetQueryLinkUrl(siteurl), "", "data", "num");
        }

        public virtual DataTable GetSearchResult(string keyword, int count)
        {
            return GetSearchResult(keyword, 0, count);
        }
        /// <summary>
        /// resultcount is cut to whole hundreds, so 250 scans 200 results and anything under 100
        /// scans none. A match at key 5 on the second page (i = 1) returns 105; no match or any
        /// exception returns 0.
        /// </summary>
        public virtual int GetKeywordRank(string keyword, int resultcount, string url)
        {
            try
            {
                int times = resultcount/100;
                for (int i = 0; i < times; i++)
                {
                    DataTable table = GetSearchResult(keyword, 100*i, 100);
                    SortedList<int, DataRow> rows = GetFilterResult(table, url);
                    if (rows.Count > 0)
                    {
                        return rows.Keys[0] + i*100;
                    }
                }
               
                return 0;
            }
            catch
            {
                return 0;
            }
        }
        public virtual string GetSearchLinks(string keyword, int count)
        {
            return "";
        }

        public const string INFO_NOMATCH_RESULT = "-";

        /// <summary>
        /// Joins every cookie in cc as "name=value;" by reading CookieContainer's non-public fields
        /// m_domainTable and m_list through reflection, so it depends on those internal names.
        /// </summary>
        protected string GetCookieFromContainer(CookieContainer cc)
        {
            List<Cookie> cookies = new List<Cookie>();
            Hashtable table = (Hashtable)cc.GetType().InvokeMember("m_domainTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance,null, cc, new object[] { });
            foreach (object pathList in table.Values)
            {
                SortedList lstCookieCol = (SortedList)pathList.GetType().InvokeMember("m_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance, null, pathList, new object[] { });
                foreach (CookieCollection colCookies in lstCookieCol.Values)
                    foreach (Cookie c in colCookies)
                    {
                        cookies.Add(c);
                    }
            }
            string result = "";
            foreach (Cookie cookie in cookies)
            {
                Cookie cc1 = (Cookie)cookie;
                result += cc1.Name + "=" + cc1.Value + ";";
            }
            return result;
        }
        public virtual SortedList<int, DataRow> GetFilterResult(DataTable table, string matchUrl)
        {
            int adurl = 0;
            SortedList<int, DataRow> matchRows = new SortedList<int, DataRow>();
            if (table == null)
            {
                return matchRows;
            }
            if (!matchUrl.StartsWith("http"))
            {
                matchUrl = "http://" + matchUrl;
            }
            Uri uri = new Uri(matchUrl);
            // If the target host is its root domain or the www form of it, rows on either form
            // match; a target on another subdomain matches only that exact host.
            bool bWWW = false;
            string host =uri.Host;
            string torootDomain = DomainHelper.GetRootDomain(host);
            if (host == torootDomain || host == "www." + torootDomain)
            {
                bWWW = true;
            }
            for (int i = 0; i < table.Rows.Count; i++)
            {
                try
                {
                    string url = table.Rows[i]["url"].ToString();
                    // A row whose url has Google's "/url?q=" form is checked for the text up to the
                    // first '&'; other rows are checked as they are. A row that fails to parse is skipped.
                    if (url.StartsWith("/url?q="))
                    {
                        url = url.Substring(7);
                    }
                    {
                        string[] temps = url.Split("&".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (temps.Length > 0)
                        {
                            string temp = temps[0];
                            Uri u = new Uri(temp);
                            if (AdUrlStartWith != null && AdUrlStartWith != "" && u.AbsoluteUri.StartsWith(AdUrlStartWith))
                            {
                                adurl++;
                                continue;
                            }

                            string host1 = u.Host.ToLower();
                            if (host1 == host || bWWW && (host1 == torootDomain || host1 == "www." + torootDomain))
                            {
                                matchRows.Add(i + 1 - adurl, table.Rows[i]);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return matchRows;
        }
        /// <summary>
        /// count is capped at the row count, and zero or less gives an empty list. Keys are 1-based
        /// positions.
        /// </summary>
        public SortedList<int, DataRow> GetTop(DataTable table,int count)
        {
            SortedList<int, DataRow> rows = new SortedList<int, DataRow>();
            if (table == null)
            {
                return rows;
            }
            if (count > table.Rows.Count)
            count = table.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                rows.Add(i + 1, table.Rows[i]);
            }
            return rows;
        }
    }
}
