/*
 * Watches one page for tampering by comparing a stored snapshot with a newer copy. Setting
 * SnapshotContent or CurrentContent parses that text into its own HtmlDocument. CheckMatch runs
 * five element checks (head links and styles, scripts, iframes, objects, anchor URLs) against the
 * snapshot, then updates the match flags, counters and Status. Each check lists elements from both
 * documents, takes the two set differences and passes them to ExtractIllegalList, leaving the
 * lists in the Info properties. ShowDiff reruns the checks on the last page to set the warning
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using HtmlAgilityPack;
using System.Net;
using System.IO;

namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof
{
    public class WatchPoint
    {
        public Guid ID = Guid.NewGuid();
        public string Url;

        /// <summary>
        /// Written only through SnapshotContent's setter, which keeps SnapshotDocument parsed from
        /// the same text.
        /// </summary>
        private string snapshotContent = "";
        private string currentContent = "";
        public DateTime SnapshotDate;
        public bool FullMatch;
        public bool HeadMatch;
        public bool ScriptMatch;
        public bool IFrameMatch;
        public bool OutlinkMatch;
        public bool ObjectMatch;
        /// <summary>
        /// Incremented on every CheckMatch call whatever the Status. TamperCounter rises only on a
        /// failed check while Watching.
        /// </summary>
        public int WatchCounter;
        public int TamperCounter;
        public DateTime LastTamperDate;

        /// <summary>
        /// Only Watching lets CheckMatch set FullMatch and record tampering. A failed check
        /// switches it to Suspend, so later calls stop counting until something sets it back.
        /// </summary>
        public WatchStatus Status;

        /// <summary>
        /// The site's record that holds this point (set when the record is loaded).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Tamperproof Tamperproof { get; set; }

        /// <summary>
        /// Parsed forms of SnapshotContent and CurrentContent. Every check reads these, not the raw
        /// strings, so the content must be set through the properties first.
        /// </summary>
        HtmlDocument SnapshotDocument = new HtmlDocument();
        HtmlDocument newDocument = new HtmlDocument();

        public bool FullMatchWarn = false;
        public bool ScriptMatchWarn = false;
        public bool IFrameMatchWarn = false;
        public bool ObjectMatchWarn = false;
        public bool HeadMatchWarn = false;
        public bool OutlinkMatchWarn = false;

        /// <summary>
        /// Filled as a side effect of the Check methods, with the _new lists taken from the current
        /// page. They hold whatever the last check found and are null before any check runs.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public List<string> HeadInfo { get; private set; }
        [System.Xml.Serialization.XmlIgnore()]
        public List<string> ScriptInfo { get; private set; }
        [System.Xml.Serialization.XmlIgnore()]
        public List<string> IFrameInfo { get; private set; }
        [System.Xml.Serialization.XmlIgnore()]
        public List<string> OutlinkInfo { get; private set; }
        [System.Xml.Serialization.XmlIgnore()]
        public List<string> ObjectInfo { get; private set; }

        [System.Xml.Serialization.XmlIgnore()]
        public List<string> HeadInfo_new { get; private set; }
        [System.Xml.Serialization.XmlIgnore()]
        public List<string> ScriptInfo_new { get; private set; }
        [System.Xml.Serialization.XmlIgnore()]
        public List<string> IFrameInfo_new { get; private set; }
        [System.Xml.Serialization.XmlIgnore()]
        public List<string> OutlinkInfo_new { get; private set; }
        [System.Xml.Serialization.XmlIgnore()]
        public List<string> ObjectInfo_new { get; private set; }

        public WatchPoint()
        {
            
        }

        /// <summary>
        /// Maps Status to a display label. Any status outside the three cases gives an empty
        /// string.
        /// </summary>
        public string WatchType
        {
            get 
            {
                string result = "";

                switch (this.Status)
                {
                    case WatchStatus.Watching:
                        result = "防篡改监控";
                        break;
                    case WatchStatus.Disable:
                        result = "停止防篡改";
                        break;
                    case WatchStatus.Suspend:
                        result = "暂停防篡改监控";
                        break;
                }

                return result;

            }
        }

        /// <summary>
        /// Returns each matching node's trimmed OuterHtml in document order. A query matching
        /// nothing gives an empty list, because SelectNodes returns null then.
        /// </summary>
        private List<string> GetDocumentNodesInfo(HtmlDocument doc, string xpath)
        {
            List<string> result = new List<string>();

            HtmlNodeCollection nc = doc.DocumentNode.SelectNodes(xpath);

            if (nc != null)
            {
                foreach (HtmlNode node in nc)
                {
                    string str = node.OuterHtml.Trim();

                    result.Add(str);

                }

            }


            return result;

        }

        public List<string> GetScriptInfo(HtmlDocument doc)
        {
            string xpath = "//script";

            return GetDocumentNodesInfo(doc, xpath);

        }

        /// <summary>
        /// Only link and style elements directly under head are taken, so changes to other head
        /// elements are not compared.
        /// </summary>
        public List<string> GetHeadInfo(HtmlDocument doc)
        {
            string xpath = "//head/link | //head/style";
            return GetDocumentNodesInfo(doc, xpath);

        }

        public List<string> GetIFrameInfo(HtmlDocument doc)
        {
            string xpath = "//iframe";

            return GetDocumentNodesInfo(doc, xpath);

        }

        public List<string> GetObjectInfo(HtmlDocument doc)
        {
            string xpath = "//object";

            return GetDocumentNodesInfo(doc, xpath);

        }

        /// <summary>
        /// Resolves each anchor's href against baseurl into one string per link. Any exception for
        /// an anchor, such as one with no href attribute, is swallowed by the empty catch, and that
        /// anchor is skipped.
        /// </summary>
        public List<string> GetOutlinkInfo(HtmlDocument doc, string baseurl)
        {
            List<string> result = new List<string>();

            string xpath = "//a";

            HtmlNodeCollection nc = doc.DocumentNode.SelectNodes(xpath);

            if (nc != null)
            {
                foreach (HtmlNode node in nc)
                {
                    try
                    {

                        string str = node.OuterHtml.Trim();

                        string link = node.Attributes["href"].Value;

                        //去掉锚点
                        if (link.StartsWith("#"))
                            continue;
                        //URL属性为空
                        if (string.IsNullOrWhiteSpace(link))
                            continue;

                        //链接分为三种来源： 
                        //1、 http://……
                        //2、 ../../../……
                        //3、 /……、./……


                        string collectionUrl;

                        //绝对URL
                        if (link.IndexOf("http://", StringComparison.OrdinalIgnoreCase) > -1 || link.IndexOf("https://", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            collectionUrl = link;

                        }
                        else
                        {
                            if (link.StartsWith("/"))
                            {
                                collectionUrl = string.Format("{0}{1}", baseurl.ToLower(), link.ToLower());
                            }
                            else
                            {
                                //相对URL
                                collectionUrl = string.Format("{0}/{1}", baseurl.ToLower(), link.ToLower());

                            }
                        }

                        // Duplicate URLs are kept here, but the Except calls in CheckOutlink
                        // collapse them.
                        result.Add(collectionUrl);

                    }
                    catch 
                    { 
                        
                    }

                    

                }

            }

            return result;

        }

        public string SnapshotContent
        {
            get { return snapshotContent; }
            // A null value parses as an empty page but is stored as null.
            set {
                SnapshotDocument.LoadHtml(value ?? "");
                snapshotContent = value; }
        }

        /// <summary>
        /// A page that can't be fetched (a network error or an error status) throws, so no error
        /// text is ever compared as the page.
        /// </summary>
        public string GetContent()
        { 
            string result = "";

            HttpWebRequest request = null; //实例化WebRequest对象
            HttpWebResponse response = null; //创建HttpWebResponse对象

            try
            {

                request = (HttpWebRequest)WebRequest.Create(this.Url);

                request.UseDefaultCredentials = true;
                //得到回应的internet资源
                response = (HttpWebResponse)request.GetResponse();
                // The body is always decoded as UTF-8, whatever charset the server declares.
                StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);

                result = reader.ReadToEnd();
            }
            finally
            {
                // Runs whether reading succeeded or threw; the exception still reaches the caller.
                if (request != null)
                    request.Abort(); //终止请求
                if (response != null)
                    response.Close(); //关闭回应
            }

            return result;

        }

        [System.Xml.Serialization.XmlIgnore()]
        public string CurrentContent
        {
            get { return currentContent; }
            set {
                // CheckMatch sets it from the page it is given; ShowDiff compares the page set last.
                newDocument.LoadHtml(value);
                currentContent = value; }
        }

        /// <summary>
        /// Differences compare whole trimmed markup, and Except drops duplicates. So a second
        /// identical element added to the page shows in neither list.
        /// </summary>
        public List<string> CheckHead(HtmlDocument oriDoc, HtmlDocument newDoc)
        {

            HeadInfo = GetHeadInfo(oriDoc);
            HeadInfo_new = GetHeadInfo(newDoc);

            IEnumerable<string> bb = HeadInfo.Except(HeadInfo_new);
            IEnumerable<string> cc = HeadInfo_new.Except(HeadInfo);

            List<string> removedList = new List<string>(bb);
            List<string> addedList = new List<string>(cc);

            return ExtractIllegalList(removedList, addedList);
        }

        /// <summary>
        /// Same pattern as CheckHead over every script. An edited inline script appears once as
        /// removed and once as added with the same "&lt;script" prefix, so the removed entry is
        /// returned.
        /// </summary>
        public List<string> CheckScript(HtmlDocument oriDoc, HtmlDocument newDoc)
        {

            ScriptInfo = GetScriptInfo(oriDoc);
            ScriptInfo_new = GetScriptInfo(newDoc);

            IEnumerable<string> bb = ScriptInfo.Except(ScriptInfo_new);
            IEnumerable<string> cc = ScriptInfo_new.Except(ScriptInfo);

            List<string> removedList = new List<string>(bb);

            List<string> addedList = new List<string>(cc);

            return ExtractIllegalList(removedList, addedList);
        }

        /// <summary>
        /// Same pattern over object elements anywhere in the page.
        /// </summary>
        public List<string> CheckObject(HtmlDocument oriDoc, HtmlDocument newDoc)
        {

            ObjectInfo = GetObjectInfo(oriDoc);
            ObjectInfo_new = GetObjectInfo(newDoc);

            IEnumerable<string> bb = ObjectInfo.Except(ObjectInfo_new);
            IEnumerable<string> cc = ObjectInfo_new.Except(ObjectInfo);

            List<string> removedList = new List<string>(bb);
            List<string> addedList = new List<string>(cc);

            return ExtractIllegalList(removedList, addedList);

        }

        /// <summary>
        /// An iframe that appears with none removed gives a non-empty added list but an empty
        /// result. ExtractIllegalList returns only removed entries.
        /// </summary>
        public List<string> CheckIFrame(HtmlDocument oriDoc, HtmlDocument newDoc)
        {

            IFrameInfo = GetIFrameInfo(oriDoc);
            IFrameInfo_new = GetIFrameInfo(newDoc);

            IEnumerable<string> bb = IFrameInfo.Except(IFrameInfo_new);
            IEnumerable<string> cc = IFrameInfo_new.Except(IFrameInfo);

            List<string> removedList = new List<string>(bb);
            List<string> addedList = new List<string>(cc);

            return ExtractIllegalList(removedList, addedList);

        }

        /// <summary>
        /// Both pages resolve against this.Url so relative links compare alike. An entry with no
        /// space is compared whole by ExtractIllegalList, ignoring case.
        /// </summary>
        public List<string> CheckOutlink(HtmlDocument oriDoc, HtmlDocument newDoc)
        {


            OutlinkInfo = GetOutlinkInfo(oriDoc, this.Url);
            OutlinkInfo_new = GetOutlinkInfo(newDoc, this.Url);

            IEnumerable<string> bb = OutlinkInfo.Except(OutlinkInfo_new);
            IEnumerable<string> cc = OutlinkInfo_new.Except(OutlinkInfo);

            List<string> removedList = new List<string>(bb);
            List<string> addedList = new List<string>(cc);

            return ExtractIllegalList(removedList, addedList);

        }

        /// <summary>
        /// Case-insensitive; two nulls also compare equal.
        /// </summary>
        private bool CompareString(string src, string dst)
        {
            if (string.Compare(src, dst, true) == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Order matters: assigning CurrentContent reparses newDocument before the five checks read
        /// it.
        /// </summary>
        public bool CheckMatch(string content)
        {
            bool montor = false;

            CurrentContent = content;

            WatchCounter++;

            HeadMatch = CheckHead(SnapshotDocument, newDocument).Count == 0;
            ScriptMatch = CheckScript(SnapshotDocument, newDocument).Count == 0;
            IFrameMatch = CheckIFrame(SnapshotDocument, newDocument).Count == 0;
            ObjectMatch = CheckObject(SnapshotDocument, newDocument).Count == 0;
            OutlinkMatch = CheckOutlink(SnapshotDocument, newDocument).Count == 0;


            // When Status is not Watching, the five flags are still refreshed. FullMatch,
            // TamperCounter and Status are left alone, and false is returned.
            if (this.Status == WatchStatus.Watching)
            {

                if (HeadMatch && ScriptMatch && IFrameMatch && ObjectMatch && OutlinkMatch)
                {

                    FullMatch = true;

                    montor = true;
                }
                else
                {
                    // Suspending makes later calls skip this block, so one tampering episode is
                    // counted once.
                    Status = WatchStatus.Suspend;

                    FullMatch = false;

                    TamperCounter++;

                    LastTamperDate = DateTime.Now;

                    montor = false;

                }
            }


            return montor;
        }

        private string ConvertUtf82Gb2312(string text)
        {
            string result;

            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(text);

            result = System.Text.Encoding.GetEncoding("gb2312").GetString(buffer);

            return result;
        }

        /// <summary>
        /// Reuses the parsed current page without reparsing. Each flag is true when its check
        /// returns any entry, and FullMatchWarn is true if any of them is.
        /// </summary>
        public void ShowDiff() {
            ScriptMatchWarn = CheckScript(SnapshotDocument, newDocument).Count > 0;
            IFrameMatchWarn = CheckIFrame(SnapshotDocument, newDocument).Count > 0;
            ObjectMatchWarn = CheckObject(SnapshotDocument, newDocument).Count > 0;
            HeadMatchWarn = CheckHead(SnapshotDocument, newDocument).Count > 0;
            OutlinkMatchWarn = CheckOutlink(SnapshotDocument, newDocument).Count > 0;


            FullMatchWarn = HeadMatchWarn || ScriptMatchWarn || IFrameMatchWarn || ObjectMatchWarn || OutlinkMatchWarn;

        }

        public void ShowDiff(List<string> src, List<string> dst)
        {

            FullMatchWarn = CheckHead(SnapshotDocument, newDocument).Count > 0;
            ScriptMatchWarn = CheckScript(SnapshotDocument, newDocument).Count > 0;
            IFrameMatchWarn = CheckIFrame(SnapshotDocument, newDocument).Count > 0;
            ObjectMatchWarn = CheckObject(SnapshotDocument, newDocument).Count > 0;
            HeadMatchWarn = CheckHead(SnapshotDocument, newDocument).Count > 0;
            OutlinkMatchWarn = CheckOutlink(SnapshotDocument, newDocument).Count > 0;
        }


        /// <summary>
        /// Returns each oriList entry whose first space-separated token matches, ignoring case, the
        /// first token of some newList entry. The inner break adds each entry at most once.
        /// Example: ["&lt;script src=a.js&gt;"] against ["&lt;SCRIPT src=b.js&gt;"] shares
        /// "&lt;script", so the first is returned; against an empty newList nothing is.
        /// </summary>
        public List<string> ExtractIllegalList(List<string> oriList, List<string> newList)
        {
            List<string> result = new List<string>();

            for (int i = 0; i < oriList.Count; i++)
            {

                string src = oriList[i];

                for (int j = 0; j < newList.Count; j++)
                {
                    string dst = newList[j];

                    // Split(' ') on an entry with no space yields the whole entry as its first
                    // token.
                    if (CompareString(src.Split(' ')[0], dst.Split(' ')[0]))
                    {
                        result.Add(src);
                        break;

                    }

                }
            }

            return result;
        }
    }
}
