/*
 * Fills a site's KeywordMeta from its homepage when it is empty. The page is loaded through
 * requestHtmlCache as UTF-8, and the keywords meta, description meta and title are joined into one
 * string. Analyzer.SplitKeywords then splits that string into keywords, which are stored
 * comma-separated.
 */
using System.Text;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Sda;
using Valletor.SharpSeoMaster.SeoSpirit.Core;
using Valletor.SharpShooter;
using Valletor.SharpSeoMaster.Sda.IKAnalyzer;
using Valletor.ValmeTro.Measure;
using HtmlAgilityPack;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class MetaKeywordSchemaCommand : SchemaCommand
    {
        string ExtractMeta(HtmlDocument doc, string tagname)
        {
            return "";
        }

        string ExtractTitle(HtmlDocument doc)
        {
            return "";
        }

        void GetMeta(HtmlNode node, string tagname, StringBuilder Meta)
        {
        }
        public void AutoExtractKeywords(SiteInfo site)
        {
            // A site that already has KeywordMeta text is left as it is.
            if (string.IsNullOrEmpty(site.KeywordMeta))
            {
                // Any exception is swallowed. A failure before KeywordMeta is reset leaves it null
                // or empty, so a later call tries again.
                try
                {
                    using (requestHtmlCache Doc = new requestHtmlCache(site.SiteUrl, Encoding.UTF8))
                    {
                        var doc = Doc.Server.HtmlDoc;
                        string Keywords = ExtractMeta(doc, "keywords");
                        string Description = ExtractMeta(doc, "description");
                        string Title = ExtractTitle(doc);
                        // The title and description are appended after the keywords, each followed
                        // by a comma, so the analyzer splits one combined string.
                        Keywords += Title + "," + Description + ",";
                        Analyzer anal = new Analyzer();
                        var keywordsArray = anal.SplitKeywords(Keywords);
                        // KeywordMeta is reset before appending, and each keyword gets a trailing
                        // comma. For example, ["seo","rank"] gives "seo,rank,".
                        site.KeywordMeta = "";
                        foreach (var keyword in keywordsArray)
                        {
                            site.KeywordMeta += keyword + ",";
                        }
                    }
                }
                catch { }
            }
        }

        public override void Run(System.Uri url, UIContext context)
        {
        }

        public override string Schema
        {
            get
            {
                return "";   
            }
        }
    }
}
