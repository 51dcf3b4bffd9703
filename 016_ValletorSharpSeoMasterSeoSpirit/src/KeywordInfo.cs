namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// A hot word and how often it stands on the page.
    /// </summary>
    public class KeywordInfo
    {
        public string Word;
        public int Count;
    }
}
