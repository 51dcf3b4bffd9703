using System;
using System.Collections;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// State of a link: its check (State) and its crawl (LinkState).
    /// </summary>
    public enum LinkState
    {
        WaitProcess,
        Processing,
        Success,
        ReadError
    }

    /// <summary>
    /// The anchor a link was found in.
    /// </summary>
    public class AnchorInfo
    {
        public string Title;
        public string TargetWindow = string.Empty;
    }

    /// <summary>
    /// A link of the dead-link check: where it was found, whether it answers (checked when made),
    /// and the links of its page once crawled.
    /// </summary>
    public class LinkCheck
    {
        public string LinkUrl;
        public string InLinkUrl;
        public int Level = 1;
        public LinkState LinkState = LinkState.WaitProcess;
        public LinkState State = LinkState.WaitProcess;
        public string ContentType = string.Empty;
        public long Length = -1;
        public AnchorInfo Anchor;
        public ArrayList InLinks = new ArrayList();
        public ArrayList OutLinks;

        public bool IsValid
        {
            get { return LinkUrl.IndexOf("://") == -1 || LinkUrl.StartsWith("http://") || LinkUrl.StartsWith("https://"); }
        }

        public bool IsSuccess
        {
            get { return State == LinkState.Success; }
        }

        /// <summary>
        /// A link found on the page of parent (null for an entry address), checked at once.
        /// </summary>
        public static LinkCheck CreateLink(LinkCheck parent, AnchorInfo hx, string url)
        {
            LinkCheck link = new LinkCheck { LinkUrl = url, Anchor = hx ?? new AnchorInfo() };
            if (parent != null)
            {
                link.InLinkUrl = parent.LinkUrl;
                link.Level = parent.Level + 1;
                link.InLinks.Add(parent);
            }
            LinkCheckManager.Check(link);
            return link;
        }

        public LinkCheck Clone()
        {
            return (LinkCheck)MemberwiseClone();
        }
    }
}
