using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;
using Valletor.ValmeTro.Dal;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// The monitor's data hub the main window works through: the site list, the measure engine,
    /// the measure definitions, friend links and the Baidu account.
    /// </summary>
    public partial class StatForm : DotNetMagicForm
    {
        private readonly Timer baiduTaskTimer = new Timer();

        public StatForm(DalFactory dal)
        {
            Dal = dal;
            SqliteHelper.DataDirectory = dal.DataDirectory;
            MeasureEngine = new MeasureEngine();
            SiteManager = new SiteManager(this);
            DataPreparer = new DataPreparer(this);
            FriendLinkManager = new FriendLinkManager(this);
            BaiduAnalysis = new Function.BaiduAnalysis();
            BaiduLogonClient = new BaiduLogonClient();
            CodebaseDir = Application.StartupPath;
            CookieSave = Settings.Default.BaiduCookie;
            baiduTaskTimer.Interval = 20 * 60 * 1000;
            baiduTaskTimer.Tick += delegate
            {
                if (TrendGetter != null)
                {
                    TrendGetter.FlushSession();
                }
            };
            DataPreparer.PrepareFromXml();
        }

        public DalFactory Dal { get; private set; }

        public SiteManager SiteManager { get; private set; }

        public MeasureEngine MeasureEngine { get; private set; }

        public MeasureManager MeasureManager
        {
            get { return MeasureEngine.MeasureManager; }
        }

        public DataPreparer DataPreparer { get; private set; }

        public FriendLinkManager FriendLinkManager { get; private set; }

        public Function.BaiduAnalysis BaiduAnalysis { get; private set; }

        public BaiduLogonClient BaiduLogonClient { get; private set; }

        public BaiduKeywordTrendGetter TrendGetter { get; set; }

        /// <summary>
        /// The last Baidu index stored for each keyword, used while no Baidu account is set.
        /// </summary>
        public Dictionary<string, int> BaiduGetKeywordBack { get; set; }

        public bool BaiduTaskStart { get; set; }

        /// <summary>
        /// Keeps the Baidu session alive while it runs.
        /// </summary>
        public Timer BaiduTaskTimer
        {
            get { return baiduTaskTimer; }
        }

        public string BaiduLogonName
        {
            get { return Settings.Default.BaiduLogonName; }
        }

        public string BaiduLogonPassword
        {
            get { return Settings.Default.BaiduLogonPassword; }
        }

        public string CodebaseDir { get; private set; }

        public string CookieSeo { get; set; }

        public string CookieKeyword { get; set; }

        public string CookieCommon { get; set; }

        public string CookieSave { get; set; }

        public Dictionary<string, int> CreateBfbData()
        {
            Dictionary<string, int> data = new Dictionary<string, int>();
            foreach (SiteInfo si in SiteManager.SiteList)
            {
                if (string.IsNullOrEmpty(si.SiteKeywordFinal))
                {
                    continue;
                }
                List<string> keywords = new List<string>(si.SiteKeywordFinal.Split(new char[] { ' ', Valletor.ValmeTro.Dal.Constant.SpliterChar, '\n' }, StringSplitOptions.RemoveEmptyEntries));
                SqlitePersistence persistence = MeasureManager.Persistence as SqlitePersistence;
                if (persistence == null)
                {
                    break;
                }
                foreach (KeyValuePair<string, int> kv in persistence.GetKeywordLastIndex(si, keywords))
                {
                    data[kv.Key] = kv.Value;
                }
            }
            return data;
        }

        public static void OpenLink(object sender, string url, bool newWindow)
        {
            Process.Start(url);
        }
    }
}
