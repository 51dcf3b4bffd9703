namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// A result taken from a loaded page: a title and the address it leads to.
    /// </summary>
    public class DotNetNavigateMeasureResultItem
    {
        public string KeywordTitle { get; set; }

        public string Url { get; set; }
    }
}
