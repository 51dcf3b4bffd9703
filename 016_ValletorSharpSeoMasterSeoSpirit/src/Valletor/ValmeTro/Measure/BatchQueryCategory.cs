namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// What a batch query's input lines hold.
    /// </summary>
    public enum BatchQueryCategory
    {
        Main, Keyword, Friendlink, Tag, Site
    }
}
