namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// A friend link of a site: the linked site's name and address.
    /// </summary>
    public class FriendLink
    {
        public string ID { get; set; }

        public string LinkSiteName { get; set; }

        public string LinkSiteUrl { get; set; }
    }
}
