namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// A measure whose value changed: old and new value, and the refresh session it came in.
    /// </summary>
    public class MeasureChange
    {
        public MeasureItem MeasureItem { get; set; }

        public MeasureValue OldValue { get; set; }

        public MeasureValue NewValue { get; set; }

        public string SessionID { get; set; }

        /// <summary>
        /// State of the item after the change.
        /// </summary>
        public MeasureState State { get; set; }

        public string Name
        {
            get { return MeasureItem.Name; }
        }

        public SiteInfo Site
        {
            get { return MeasureItem.Param.Site; }
        }

        /// <summary>
        /// The entry of the site list that holds the changed site.
        /// </summary>
        public SiteInfo GetSite(System.Collections.Generic.List<SiteInfo> siteList)
        {
            return siteList.Find(si => si.Host == Site.Host) ?? Site;
        }

        /// <summary>
        /// The short text without the item's name, for the popup.
        /// </summary>
        public string ToShortStringNa()
        {
            return Site.Host + "：" + OldValue.Value + " → " + NewValue.Value;
        }

        public string ToShortString()
        {
            return MeasureItem.Description + "：" + OldValue.Value + " → " + NewValue.Value;
        }

        public override string ToString()
        {
            return Site.Host + " " + ToShortString();
        }
    }
}
