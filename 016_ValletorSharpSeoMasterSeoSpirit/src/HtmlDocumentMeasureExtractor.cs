using System.Collections.Generic;
using System.Windows.Forms;
using mshtml;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Collects the results taken from a loaded page (by key, e.g. "TITLE") into Results.
    /// </summary>
    public class HtmlDocumentMeasureExtractor
    {
        public HtmlDocumentMeasureExtractor()
        {
            MeasureItems = new Dictionary<string, DotNetNavigateMeasureResultItem>();
            Results = new List<DotNetNavigateMeasureResultItem>();
        }

        public Dictionary<string, DotNetNavigateMeasureResultItem> MeasureItems { get; private set; }

        public List<DotNetNavigateMeasureResultItem> Results { get; private set; }

        public void BeforeRun()
        {
            Results.Clear();
        }

        public void Run()
        {
            Results.AddRange(MeasureItems.Values);
        }

        /// <summary>
        /// The items are taken: the next page starts with none.
        /// </summary>
        public void AfterRun()
        {
            MeasureItems.Clear();
        }

        /// <summary>
        /// The anchor the element is in, or null.
        /// </summary>
        public IHTMLElement FindAnchor(HtmlElement element)
        {
            for (HtmlElement e = element; e != null; e = e.Parent)
            {
                if (e.TagName == "A")
                {
                    return e.DomElement as IHTMLElement;
                }
            }
            return null;
        }
    }
}
