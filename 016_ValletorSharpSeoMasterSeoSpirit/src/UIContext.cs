using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Valletor.ValmeTro.Core; 
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class UIContext
    {
        private Dictionary<string, string> TagsUpdateList;
        public Timer UpdateHtmlTimer;
        WebBrowser _browser;
        public WebBrowser Browser
        {
            get { return _browser; }
            set { _browser = value; }
        }
        public WebBrowser WebBrowser
        {
            get { return _browser; }
        }

        MainForm _owner;
        public MainForm Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        /// <summary>
        /// Only this constructor creates the tag dictionary and the timer; the parameterless one
        /// leaves both null.
        /// </summary>
        public UIContext(MainForm owner)
        {
            _owner = owner;

            TagsUpdateList = new Dictionary<string, string>();
            UpdateHtmlTimer = new Timer();
            // 200 ms interval, which gives five ticks per second once the timer runs.
            UpdateHtmlTimer.Interval = 200;
        }

        public UIContext()
        {
        }

        /// <summary>
        /// Keeps the html of a tag of the current site's page until UpdateTags writes it.
        /// </summary>
        public void AddTagHtml(SiteInfo site, String tag, String html)
        {
            if (site == null || _owner == null || site != _owner.CurrentSite)
            {
                return;
            }
            lock (TagsUpdateList)
            {
                TagsUpdateList[tag] = html;
            }
        }

        /// <summary>
        /// Writes the kept html into the page's elements whose key attribute names the tag.
        /// </summary>
        public void UpdateTags()
        {
            if (_browser == null || _browser.Document == null)
            {
                return;
            }
            lock (TagsUpdateList)
            {
                foreach (HtmlElement e in _browser.Document.All)
                {
                    string key = e.GetAttribute("key");
                    if (!string.IsNullOrEmpty(key) && TagsUpdateList.ContainsKey(key))
                    {
                        e.InnerHtml = TagsUpdateList[key];
                    }
                }
                TagsUpdateList.Clear();
            }
        }

        public MainForm MainForm
        {
            get { return _owner; }
        }

        /// <summary>
        /// The current site.
        /// </summary>
        public SiteInfo Current
        {
            get { return _owner == null ? null : _owner.CurrentSite; }
        }

        /// <summary>
        /// What the link of the command being run names after its scheme (e.g. a friend link's address).
        /// </summary>
        public string Argument { get; set; }

        /// <summary>
        /// The current site's friend links.
        /// </summary>
        public FriendLinkData FriendLinkData
        {
            get { return Current == null ? null : new FriendLinkData(Current.ID, Argument); }
        }

        /// <summary>
        /// The window, which keeps the friend links (SaveFriendlink).
        /// </summary>
        public MainForm Host
        {
            get { return _owner; }
        }

        /// <summary>
        /// Told the result of a command for the user.
        /// </summary>
        public Action<string> CompletedEvent { get; set; }

        /// <summary>
        /// The page area of the window.
        /// </summary>
        public WizardContainer ActiveWizardContainer
        {
            get { return new WizardContainer(_browser); }
        }

        /// <summary>
        /// The kept state of the window (its style).
        /// </summary>
        public FunctionStateManager FormState
        {
            get { return _owner == null ? null : _owner.StateManager; }
        }

        /// <summary>
        /// Shows the site list and the current site again after sites or measures changed.
        /// </summary>
        public void ReLoad()
        {
            if (_owner != null)
            {
                _owner.DispatCurrentSite(_owner.CurrentSite, false);
            }
        }
    }
}
