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

        public void AddTagHtml(SiteInfo site, String tag, String html)
        {
        }

        public void UpdateTags()
        {
        }
    }
}
