using System.Collections.Generic;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// What the main window reads of a page function after the page is complete: the results
    /// taken from it (ss, flc, ssr by the kind of function), the host it ran for and the page.
    /// </summary>
    public partial class LoadHtmlDocumentMeasureFunction
    {
        private readonly List<DotNetNavigateMeasureResultItem> none = new List<DotNetNavigateMeasureResultItem>();

        private List<DotNetNavigateMeasureResultItem> Results
        {
            get { return measureExtractor == null ? none : measureExtractor.Results; }
        }

        public List<DotNetNavigateMeasureResultItem> ss
        {
            get { return Results; }
        }

        public List<DotNetNavigateMeasureResultItem> flc
        {
            get { return Results; }
        }

        public List<DotNetNavigateMeasureResultItem> ssr
        {
            get { return Results; }
        }

        public string MyHost { get; set; }

        public HtmlDocument Document
        {
            get { return context == null || context.Browser == null ? null : context.Browser.Document; }
        }
    }
}
