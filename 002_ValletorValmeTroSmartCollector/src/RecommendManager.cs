#region Using directives

using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using IKAnalyzerNet;
using Lucene.Net.Analysis;
using Wintellect.PowerCollections;
#endregion

namespace Valletor.ValmeTro.SmartCollector
{
    public class RecommendManager
    {
        public List<RecommendKeyword> keywordList;
        private string recommendfile = "";
        private string recommendremoteurl;
        private string recommendhashurl;

        /// <summary>
        /// Created eagerly when the class is first touched; the private constructor keeps this the
        /// only instance.
        /// </summary>
        private static RecommendManager instance = new RecommendManager();

        List<string> UrlFormatList = new List<string>();

        public static RecommendManager Instance
        {
            get { return instance; }
        }

        private RecommendManager()
        {
        }
        public void Init()
        {
        }
        public static KeywordDict KeywordDictInstance { get {
            // Always null here, so callers must check before use.
            return null;

        } }

        public string GetUrl(string keyword)
        {
            // Returns an empty string for every keyword, including unknown ones.
            return "";
        }


        public string GetLocalHashCode()
        {
            return "";
        }

        public string GetFileHash(string file)
        {
            return "";
        }

        public string GetRemoteHashCode()
        {
            return "";
        }

        private static string GetZipfileText(string zipfile, string entryname)
        {
            return "";
        }

        private void UpdateFile()
        {
        }

        private Token AddLink(string html, string keyword,
            OrderedDictionary<int, Token> addedTokens)
        {
            // Always null, so no token is ever added to addedTokens.
            return null;
        }

        public string ProcessHtml(string html, List<string> defaultKeywords)
        {
            // Always returns an empty string, not the input html, whatever keywords are passed.
            return "";
        }
        private void LoadKeywords()
        {
        }
    }
}
