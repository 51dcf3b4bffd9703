using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Online;
using Valletor.ValmeTro.Online.Entity;
using Valletor.SharpShooter.Core;
using Valletor.ValmeTro.Measure.Function;
using System.Drawing;
using Crownwood.DotNetMagic.Common;
using System.Runtime.InteropServices;
using Timer = System.Windows.Forms.Timer;
using ThreadState = System.Threading.ThreadState;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public partial class MainForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        #region 变量
        public event SiteChangeEventHandler OnSiteChanged;

        private const string MC_网站排名 = "网站排名";
        private const string MC_网站收录总数 = "网站收录总数";
        private const string MC_反向链接总数 = "反向链接总数";
        private const string MC_收录快照 = "收录快照";
        private const string MC_网站关键字排名 = "网站关键字排名";
        private const string MC_百度关键字指数 = "百度关键字指数";
        private const string MC_友链跟踪 = "友链跟踪";
        private const string MC_外链数量 = "外链数量";
        private const string MC_网站流量统计 = "网站流量统计";
        private const string MC_关键词访问量 = "关键词访问量";
        private const string MC_Whois = "Whois";
        private const string MC_首页百度快照 = "首页百度快照";
        private const string MC_网站速度监控 = "网站速度监控";
        private const string MC_防篡改监控 = "防篡改监控";
        private const string MC_网站价值评估 = "网站价值评估";
        private const string MC_PR输出值 = "PR输出值";
        private const string MC_首页快照位置 = "首页快照位置";

        private bool flash = false;
        private bool startflash = true;
        private bool exit = false;
        public FunctionStateManager StateManager;
        private int currentVersion;
        private Thread measureRefreshThread;
        private Thread tamperproofThread;
  
        #endregion

        #region 容器控件
        private System.ComponentModel.IContainer components;
        private NotifyIcon notifyIcon;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnStat;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnToolbox;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnKeywordRank;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnAbout;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnRefresh;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnFriendLink;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCloseApplication;
        private Panel pnlBrowser;
        private WebBrowser webBrowser;
        private Timer timerIcon;
        private Timer timerUpdateHtml;
        private ContextMenuStrip menuSite;
        private Panel pnlMenu;
        private UIContext uicontext;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnStatInfo;
        private ToolStripMenuItem menuOption;
        private ToolStripMenuItem 界面风格ToolStripMenuItem1;
        private ToolStripMenuItem office2007黑色系ToolStripMenuItem1;
        private ToolStripMenuItem office2007银色系ToolStripMenuItem1;
        private ToolStripMenuItem office2007蓝色系ToolStripMenuItem;
        private ToolStripMenuItem mediaPlayer橙色系ToolStripMenuItem;
        private ToolStripMenuItem mediaPlayer紫色系ToolStripMenuItem;
        private ToolStripMenuItem mediaPlayer蓝色系ToolStripMenuItem1;
        private ToolStripMenuItem office2003风格ToolStripMenuItem;
        private ToolStripMenuItem 普通风格ToolStripMenuItem1;
        private ToolStripMenuItem vSIDE2005风格ToolStripMenuItem;
        #endregion
        private Valletor.ValmeTro.Measure.StatForm statForm;
        private Timer timerRefreshMeasure;
        private Timer timerFirstRefresh;
        private Crownwood.DotNetMagic.Controls.TabControl tabSites;

        private Crownwood.DotNetMagic.Controls.StatusBarControl statusBar;
        private ToolStripMenuItem menuAutoRun;
        private ToolStripMenuItem menuExit;
        private ToolStripMenuItem menuPopupOnChange;
        private ToolStripMenuItem menuFlashOnChange;
        private ToolStripMenuItem menuIntelliChart;
        private ToolStripMenuItem menuOption1;
        private ToolStripMenuItem menuAbout;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem miAddSite;
        private ToolStripMenuItem miEditSite;
        private ToolStripMenuItem miDeleteSite;
        private ToolStripSeparator toolStripMenuItem4;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnPlaceHolder;
        private ToolStripMenuItem 我要购买ToolStripMenuItem;
        private Label lblStatus;
        private Crownwood.DotNetMagic.Controls.StatusPanel statusPanel1;
        private Timer timerStatus;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnWebStat;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem 工具箱ToolStripMenuItem;
        private ToolStripMenuItem 整站PRToolStripMenuItem;
        private ToolStripMenuItem 网页全面分析ToolStripMenuItem;
        private ToolStripMenuItem wHOISToolStripMenuItem;
        private ToolStripMenuItem 友链交换ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem accessToolStripMenuItem;
        
        private NotifyBox StatusBarNotifyBox = null;
        private Label lblVIP;
        private Timer timerLog;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnBatchQuery;
        private ContextMenuStrip menuBatchQuery;
        private ToolStripMenuItem 批量查询综合指标ToolStripMenuItem;
        private ToolStripMenuItem 批量查询关键词排名ToolStripMenuItem;
        private ToolStripMenuItem 关键词排名报表ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem 长尾关键词挖掘ToolStripMenuItem;
        private ToolStripMenuItem 关键词优化评估ToolStripMenuItem;
        private ToolStripMenuItem 关键词密度查询ToolStripMenuItem;
        private ToolStripMenuItem 关键词价值评估ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem 热门关键词ToolStripMenuItem;
        private ToolStripMenuItem 从CSSToolStripMenuItem;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnTamperproof;
        private Timer timerTamperproof;
        private ToolStripMenuItem vIP批量查询友链监控ToolStripMenuItem;
        private ToolStripMenuItem vIP批量查询网站防篡改ToolStripMenuItem;
        private ToolStripMenuItem miImportSites;
        private ToolStripMenuItem miExportSites;
        private WarnMessageForm tamperproofWarnForm;
        private ToolStripMenuItem vIP批量自动提取关键词ToolStripMenuItem;
        private ToolStripMenuItem 批量删除站点ToolStripMenuItem;
        private ToolStripMenuItem 批量删除站点ToolStripMenuItem1;
        private SiteListForm sitelistForm;
        private ToolStripSeparator toolStripMenuItem1;
        private Button btnSiteList;
        private ToolStripMenuItem vIPToolStripMenuItem;
        private ToolStripMenuItem vIP综合查询ToolStripMenuItem;
        private string statusInfo = "";
        private TreeView tvSiteList;
        private ToolStripMenuItem 站点分组管理ToolStripMenuItem;
        private Panel pnlSiteList;
        private Crownwood.DotNetMagic.Controls.TitleBar tbSiteList;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnAddSite;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnGroupMan;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnDeleteSite;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnEditSite;
        private ToolStripMenuItem 域名批量管理器ToolStripMenuItem;
        private ContextMenuStrip menuSiteTool;
        private ToolStripMenuItem menuAddSite2;
        private ToolStripMenuItem menuEditSite2;
        private ToolStripMenuItem menuDeleteSite2;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem7;
        private Timer timerBaiduTask;
        private ToolStripMenuItem 重新获取BaiduCookieToolStripMenuItem;

        [DllImport("USER32.DLL", EntryPoint = "SwitchToThisWindow")]
        private static extern void SwitchToThisWindow(IntPtr hwnd, bool fAltTab);

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow", ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetForegroundWindow();

        #region 属性
        /// <summary>
        /// 请不要直接对象赋值。如需赋值，请调用FormDispatcher的方法
        /// </summary>
        public SiteInfo CurrentSite { get; set; }

        public StatForm StatForm
        {
            get { return statForm; }
        }

        #endregion

        #region 构造函数
        public MainForm()
        {
            CurrentSite = null;
            InitializeComponent();
            JoinWindow();
            statForm = new Valletor.ValmeTro.Measure.StatForm(new Valletor.ValmeTro.Dal.DalFactory());
            tabSites.TabPages.Remove(tabWelcome);
            this.StatusBarNotifyBox = new NotifyBox();
            this.CalibrationLabel(this.lblVIP);

            lblVIP.Visible = true;

            timerLog.Start();

            if (this.uicontext.FormState != null && this.uicontext.FormState.Style != null)
            {
                this.VisualStyle = (VisualStyle)System.Enum.Parse(typeof(VisualStyle), this.uicontext.FormState.Style);
            }
        }

        private void LoadNotifyBox()
        {
            if (MeasureChangeNotifierInstance.Instance.IsChange())
            {

                MeasureChange change = MeasureChangeNotifierInstance.Instance.Latest();

                this.notifyIcon.BalloonTipText = change.ToShortString();
                this.notifyIcon.ShowBalloonTip(5000);

                if (Settings.Default.PopupOnChange)
                {
                    this.StatusBarNotifyBox.Title = "";
                    this.StatusBarNotifyBox.Content = change.ToShortStringNa();
                    this.StatusBarNotifyBox.Show();
                    System.Threading.Thread.Sleep(1000);
                    this.statusPanel1.ToolTipText = change.ToShortString();
                    this.statusPanel1.Text = change.ToString();
                    this.StatusBarNotifyBox.Url = change.GetSite(Settings.Default.SiteList).Url;
                }
            }
        }
        #endregion

        #region 外部回调函数
        /// <summary>
        /// 来自UpdateEngine的消息提示
        /// </summary>
        public void OnMeasureStateChanged(MeasureItem measure, MeasureState oldState, MeasureState newState)
        {
            if (this.startflash)
            {
                if (newState == MeasureState.更新中)
                {
                    webBrowser.Navigate(measure.LinkParam);
                }

                if (newState == MeasureState.成功)
                {
                    this.statusPanel1.ToolTipText = Valletor.SharpSeoMaster.Core.Constant.UiToolTip;
                    //提取关键词
                    if (measure.Name == Valletor.ValmeTro.Measure.Constant.MC_网站关键词)
                    {
                        this.StatForm.SiteManager.AutoExtractKeywords(measure.Host);
                        this.uicontext.ReLoad();
                    }

                    if (measure.Name == Valletor.ValmeTro.Measure.Constant.MC_批量查询综合指标)
                    {
                        if (this.StatForm.DataPreparer.XmlPrepared == false)
                        {
                            this.StatForm.DataPreparer.PrepareFromXml();
                        }
                        this.uicontext.ReLoad();
                        foreach (string s in ((BatchQueryResult)measure.BatchQueryResult).TemplateResults.Values)
                        {
                            this.StatForm.SiteManager.AddSite(s, "", false);
                            this.StatForm.MeasureEngine.MeasureManager.RefreshMeasureDaily(s);
                        }
                    }

                    if (measure.Name == Valletor.ValmeTro.Measure.Constant.MC_批量查询关键词排名)
                    {
                        //批量查询结果预处理
                        if (this.StatForm.DataPreparer.XmlPrepared == false)
                        {
                            this.StatForm.DataPreparer.PrepareFromXml();
                        }
                        this.KeywordEdit();
                    }

                    if (measure.Name == "批量删除站点")
                    {
                        foreach (string s in ((BatchQueryResult)measure.BatchQueryResult).TemplateResults.Values)
                        {
                            this.StatForm.SiteManager.DeleteSite(s);
                        }
                        this.uicontext.ReLoad();
                    }

                    if (measure.Name == "批量查询友链")
                    {
                        this.ShowAllChangeRecord();
                    }

                    if (measure.Name == "批量查询防篡改")
                    {
                        this.ShowAllChangeRecord();
                        SiteInfo si = this.StatForm.SiteManager.FindHost(measure.Host);
                        if (tabSites.TabPages.Contains(si.Tab))
                        {
                            this.CurrentSite = null;
                            this.CurrentSite = si;
                            this.FormDispatcher.Dispatch(sitelistForm, si);
                        }
                    }
                }
            }
        }

        private Crownwood.DotNetMagic.Controls.TabPage FindTabPage(SiteInfo si)
        {
            foreach (Crownwood.DotNetMagic.Controls.TabPage tp in this.tabSites.TabPages)
            {
                SiteInfo tsi = (SiteInfo)tp.Tag;
                if (si.Host == tsi.Host)
                {
                    return tp;
                }
            }
            return null;
        }
        #endregion

        #region 网站打开功能的函数

        private void AddSite(string name, string host,bool autoextractkeywords)
        {
            if (name == null || name == "")
            {
                name = host;
            }
            string[] aryHost = SharpShooter.Base.SharpUri.GetHosts(host);
            if (aryHost.Length < 2)
            {
                MessageBox.Show(StatForm, "站点域名不合法!", this.Text, MessageBoxButtons.OK);
                return;
            }

            StatForm.SiteManager.AddSite(host, name,autoextractkeywords);
        }

        private void EditSite(SiteInfo si)
        {
            if (si == null)
            {
                return;
            }

            Valletor.ValmeTro.Measure.EditSiteForm esf = new EditSiteForm();

            esf.Guid = si.Guid;
            if (si.Name == "null")
            {
                esf.NameText = ""; }
            else
            {
                esf.NameText = si.Name;
            }
            esf.HostText = si.Host;
            esf.SiteKeyword = si.Keywordlist;
            esf.LimitKeyword = si.LimitKeyword;
            esf.LimitSite = si.LimitSite;

            if (esf.ShowDialog(StatForm) == DialogResult.OK)
            {
                si.Name = esf.NameText;
                si.SetNewHost(esf.HostText.Replace("www.", ""));

                si.Keywordlist = esf.SiteKeyword;
                si.LimitKeyword = esf.LimitKeyword;
                si.LimitSite = esf.LimitSite;
                StatForm.SiteManager.Save();
                StatForm.DataPreparer.AddSiteMeasures(si);
                DispatCurrentSite(si, true);
            }
        }

        public TreeNode FindSiteNode(SiteInfo si)
        {
            foreach (TreeNode node in tvSiteList.Nodes)
            {
                if (node.Tag != null)
                {
                    SiteInfo tsi = (SiteInfo)node.Tag;
                    if (tsi == si)
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        public void RemoveSite(SiteInfo si)
        {
            if (si == null)
            {
                return;
            }

            Crownwood.DotNetMagic.Controls.TabPage tp = FindTabPage(si);
            if (tp != null)
            {
                tabSites.TabPages.Remove(tp);
            }

            StatForm.SiteManager.DeleteSite(si.Host);
            DispatCurrentSite(null, true);
        }
        #endregion

        #region 基本函数
        private void btnDeleteSite_Click(object sender, EventArgs e)
        {
            if (CurrentSite == null)
            {
                return;
            }
            DialogResult dr = new DialogResult();
            dr = MessageBox.Show(StatForm, "即将删除站点" + CurrentSite.Name + ", 是否继续? ", Valletor.SharpSeoMaster.Core.Constant.UiTitle, MessageBoxButtons.OKCancel);
            if (dr != DialogResult.OK)
            {
                return;
            }
            RemoveSite(CurrentSite);
        }

        private void btnEditSite_Click(object sender, EventArgs e)
        {
            EditSite(CurrentSite);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            SetSitelistFormLocation();
            sitelistForm.Show();
            DispatCurrentSite(CurrentSite, true);
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            if (flash)
            {
                timerIcon.Stop();
                this.notifyIcon.Text = "光芒";
                this.notifyIcon.Icon = Resources.logo;
                this.notifyIcon.ShowBalloonTip(1);
            }
            flash = false; 
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (exit == false)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                return;
            }
            else
            {
                OnActionHappened(FunctionIndex.Exit, null);
                
                timerTamperproof.Enabled = false;
                if (timerTamperproof.Tag != null)
                {
                    Thread t = (Thread)timerTamperproof.Tag;
                    if (t.ThreadState != ThreadState.Stopped)
                    {
                        t.Abort();
                    }
                }


                if (measureRefreshThread != null)
                {
                    if (measureRefreshThread.ThreadState != ThreadState.Stopped)
                    {
                        measureRefreshThread.Abort();
                    }

                }

                //更新用户信息
                if (Settings.Default.IsRegister == true)
                {

                    if (Crownwood.DotNetMagic.Forms.DotNetMagicApplication.OS64X)
                    {
                        RemoteProxy.UpdateProInfo(new ProInfo("", LocalProxy.GetSystemInfoMemory64(),"",
                            DateTime.Now, Valletor.ValmeTro.Online.Constant.LinuxCPU, Valletor.ValmeTro.Online.Constant.LinuxMem));
                    }
                    else
                    {
                        
                        RemoteProxy.UpdateProInfo(new ProInfo("", LocalProxy.GetSystemInfo(),"",
                            DateTime.Now, Valletor.ValmeTro.Online.Constant.LinuxCPU, Valletor.ValmeTro.Online.Constant.LinuxMem));
                    }
                    
                }
                
            }
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            Settings.Default.MainFormState = WindowState.ToString();
            Settings.Default.Save();
            if (WindowState == FormWindowState.Minimized)
            {
                HideInTaskbar();
            }
        }

        private void MainForm_Move(object sender, EventArgs e)
        {
            SetSitelistFormLocation();
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            SetSitelistFormLocation();
        }
        #endregion

        #region 其他类调用的函数
        private string GetValue(List<MeasureValue> mvs, DateTime date)
        {
            foreach (MeasureValue mv in mvs)
            {
                if (date == mv.DateTime.Date)
                {
                    return mv.Value.ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// 获取站点关键词数据的10天排名和百度指数
        /// </summary>
        /// <param name="site"></param>
        /// <param name="keyword"></param>
        /// <param name="index">0:10天排名。1:百度指数</param>
        /// <returns></returns>
        public string GetKeywordData(SiteInfo site, string keyword, int index)
        {
            List<MeasureValue> rs = StatForm.MeasureManager.FindDaily(KeywordRank.BuildMeasureName(site.Host, keyword), DateTime.Today.AddDays(-10 + 1), DateTime.Today);
            List<MeasureValue> bs = StatForm.MeasureManager.FindDaily(BaiduKeyword.BuildMeasureName(site.Host, keyword), DateTime.Today.AddDays(-10 + 1), DateTime.Today);

            //组织成Json格式
            StringBuilder sb = new StringBuilder();
            if (index == 0)
            {
                sb.Append("[");
                for (int i = 9; i >= 0; i--)
                {
                    DateTime dt = DateTime.Today.AddDays(-i);
                    string value = GetValue(rs, dt);
                    if (value == "")
                    {
                        continue;
                    }
                    sb.Append("["+(9-i+1).ToString()+",");
                    sb.Append(value);
                    sb.Append("]");
                    if (i != 0)
                    {
                        sb.Append(",");
                    }
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("[");
                for (int i = 9; i >= 0; i--)
                {
                    DateTime dt = DateTime.Today.AddDays(-i);
                    string value = GetValue(bs, dt);
                    if (value == "")
                    {
                        continue;
                    }
                    sb.Append("[" + i.ToString() + ",");
                    sb.Append(value);
                    sb.Append("]");
                    if (i != 0)
                    {
                        sb.Append(",");
                    }
                }
                sb.Append("]");

            }
            return sb.ToString();
        }

        private string GetMonthDay(DateTime dt)
        {
            string month = dt.Month.ToString();
            string day = dt.Day.ToString();
            return (month + "月" + day + "日");
        }

        private string GetKeywordRankAdvView()
        {
            List<MeasureValue> rs;
            List<MeasureValue> bs;
            rs = StatForm.MeasureManager.FindDaily(KeywordRank.BuildMeasureName(this.CurrentSite.HostArray[0], this.CurrentSite.SiteKeywordFinal), DateTime.Today.AddMonths(-1), DateTime.Today);
            bs = StatForm.MeasureManager.FindDaily(BaiduKeyword.BuildMeasureName(this.CurrentSite.HostArray[0], this.CurrentSite.SiteKeywordFinal), DateTime.Today.AddMonths(-1), DateTime.Today);
            //组织成Json格式
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            for (int i = 1; i <= 30; i++)
            {
                DateTime dt = DateTime.Today.AddDays(-30 + i);
                string v="";
                string w="";
                if (CurrentSite != null)
                {
                    v = GetValue(rs, dt);
                }
                w = GetValue(bs, dt);
                if (w == "")
                {
                    continue;
                }
                if (v == "")
                {
                    sb.Append("[" + i.ToString() + ",");
                    sb.Append("null,");
                    sb.Append("'"+(GetMonthDay(dt)).ToString()+"',");
                    sb.Append(w);
                    sb.Append("]");
                }
                else
                {
                    sb.Append("[" + i.ToString() + ",");
                    sb.Append("" + (30-Convert.ToInt32(v)) + ",");
                    sb.Append("'" + (GetMonthDay(dt)).ToString() + "',");
                    sb.Append(w);
                    sb.Append("]");
                }
                if (i != 30)
                {
                    sb.Append(",");
                }       
            }
            sb.Append("]");
            return sb.ToString();
        }

        /// <summary>
        /// 插入有道广告
        /// </summary>
        /// <param name="browser"></param>
        /// <param name="ads"></param>
        public void InsertAd(WebBrowser browser, List<NotifyItem> ads)
        {
            HtmlElement ele_advs = browser.Document.GetElementById("_advs_");
            if (ele_advs != null && ads !=null&&ads.Count!=0)
            {

                StringBuilder sb = new StringBuilder();

                foreach (NotifyItem ni in ads)
                {
                    sb.Append(ni.Text);
                }

                ele_advs.InnerHtml = sb.ToString();


            }
        }

        public bool AutoExtractFriendLink(string host)
        {
            if (StatForm.FriendLinkManager.IsChange(host))
            {
                DialogResult dr = MessageBox.Show(StatForm, "检测到友链信息发生变更, 是否自动导入?", this.Text, MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    try
                    {
                        StatForm.FriendLinkManager.Sync(host);
                        // As after every friend-link command: the new links get their tracking and the page shows them.
                        SaveFriendlink();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(StatForm, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return true;
        }

        public void ShowStatForm()
        {
            statForm.Show(this);
        }

        public void ShowChart(MeasureItem mi)
        {
            Valletor.ValmeTro.Measure.FrmIntellChart chart = new FrmIntellChart(mi);
            chart.Show();
        }

        /// <summary>
        /// 关键词录取
        /// </summary>
        public void KeywordEdit()
        {
            Valletor.ValmeTro.Measure.KeywordEditForm kef = new KeywordEditForm(StatForm);
            kef.Show();
        }

        public void ShowAllChangeRecord()
        {
            Valletor.ValmeTro.Measure.AllChangeRecordForm acrd = new Valletor.ValmeTro.Measure.AllChangeRecordForm(StatForm);
            acrd.Show();
        }
        #endregion

        #region 界面函数
        /// <summary>
        /// 设置DotNetMagic组合样式，该方法会同时设置控件样式以及界面风格
        /// </summary>
        /// <param name="style">界面风格</param>
        private void SetControlsStyle(VisualStyle style)
        {
            if (style == VisualStyle.Plain)
            {
                Valletor.SharpSeoMaster.Core.Constant.UiButtonColor = Valletor.SharpSeoMaster.Core.Constant.UiButtonHoverStyle = Valletor.SharpSeoMaster.Core.Constant.UiButtonPressedStyle = Color.FromArgb(245, 245, 245);
                Valletor.SharpSeoMaster.Core.Constant.UiVisualStyleColor = Color.FromArgb(245, 245, 245);
            }
            else if (style == VisualStyle.Office2003)
            {
                Valletor.SharpSeoMaster.Core.Constant.UiButtonColor = Valletor.SharpSeoMaster.Core.Constant.UiButtonHoverStyle =
                    Valletor.SharpSeoMaster.Core.Constant.UiButtonPressedStyle = Valletor.SharpSeoMaster.Core.Constant.UiVisualStyleColor = Color.FromArgb(248, 248, 248);
            }
            else if (style == VisualStyle.IDE2005)
            {
                Valletor.SharpSeoMaster.Core.Constant.UiButtonColor = Valletor.SharpSeoMaster.Core.Constant.UiButtonHoverStyle =
                    Valletor.SharpSeoMaster.Core.Constant.UiButtonPressedStyle = Valletor.SharpSeoMaster.Core.Constant.UiVisualStyleColor = Color.FromArgb(247, 243, 233);
            }
            else if (style == VisualStyle.Office2007Silver)
            {
                Valletor.SharpSeoMaster.Core.Constant.UiButtonColor = Valletor.SharpSeoMaster.Core.Constant.UiButtonHoverStyle =
                    Valletor.SharpSeoMaster.Core.Constant.UiButtonPressedStyle = Valletor.SharpSeoMaster.Core.Constant.UiVisualStyleColor = Color.FromArgb(245, 245, 245);
            }
            else if (style == VisualStyle.MediaPlayer10 || style == VisualStyle.MediaPlayer11)
            {
                Valletor.SharpSeoMaster.Core.Constant.UiButtonColor = Valletor.SharpSeoMaster.Core.Constant.UiButtonHoverStyle =
                    Valletor.SharpSeoMaster.Core.Constant.UiButtonPressedStyle = Valletor.SharpSeoMaster.Core.Constant.UiVisualStyleColor = Color.FromArgb(245, 245, 245);

            }
            else if (style == VisualStyle.MediaPlayer12)
            {
                Valletor.SharpSeoMaster.Core.Constant.UiButtonColor = Valletor.SharpSeoMaster.Core.Constant.UiButtonHoverStyle =
                    Valletor.SharpSeoMaster.Core.Constant.UiButtonPressedStyle = Valletor.SharpSeoMaster.Core.Constant.UiVisualStyleColor = Color.FromArgb(233, 233, 233);
            }
            else if (style == VisualStyle.Office2007Black || style == VisualStyle.Office2007Blue)
            {

                Valletor.SharpSeoMaster.Core.Constant.UiButtonColor = Valletor.SharpSeoMaster.Core.Constant.UiButtonHoverStyle =
                    Valletor.SharpSeoMaster.Core.Constant.UiButtonPressedStyle = Valletor.SharpSeoMaster.Core.Constant.UiVisualStyleColor = Color.FromArgb(239, 235, 222);
            }

            else
            {
                Valletor.SharpSeoMaster.Core.Constant.UiButtonColor = Valletor.SharpSeoMaster.Core.Constant.UiButtonHoverStyle =
                    Valletor.SharpSeoMaster.Core.Constant.UiButtonPressedStyle = Valletor.SharpSeoMaster.Core.Constant.UiVisualStyleColor = Color.WhiteSmoke;
            }
            //设置DotNetMagic样式
            this.ButtonStyle = this.StateManager.ButtonStyle;

            //界面每个控件设置样式

            this.menuStrip.BackColor = Valletor.SharpSeoMaster.Core.Constant.UiVisualStyleColor;
            this.VisualStyle = style;
            //设置界面风格滚动条类型
            foreach (Crownwood.DotNetMagic.Controls.TabPage page in tabSites.TabPages)
            {
                if (((SiteInfo)page.Tag).WebBrowser != null)
                {
                    ChangeWebbrowserHorizontalscroll(((SiteInfo)page.Tag).WebBrowser);
                }
            }

            //保存样式
            this.StateManager.Style = this.VisualStyle.ToString();

            //If statform exist, change the style
            if (statForm != null)
            {
                statForm.VisualStyle = this.VisualStyle;
            }
            if (pnlBrowser != null)
            {
                pnlBrowser.BackColor = Valletor.SharpSeoMaster.Core.Constant.UiVisualStyleColor;
            }

            UpdatePanelPadding();
        }

        /// <summary>
        /// 刷新站点
        /// </summary>
        private void RefreshAllMeasure()
        {
            List<string> list = new List<string>();
            if ((Settings.Default.IsRegister == true) && (Settings.Default.EnableVIP == true))
            {
                if ((this.timerStatus.Tag != null) && (((DateTime)this.timerStatus.Tag).AddHours(24) > DateTime.Now))
                {
                    //检测到未过24小时，不让刷新
                }
                else
                {
                    this.StatusBarNotifyBox.Visible = false;
                    this.StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();
                    //更新是否禁止删除
                    this.StatusBarNotifyBox.Visible = false;
                    this.StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();

                    foreach (SiteInfo site in StatForm.SiteManager.SiteList)
                    {
                        if (site.LimitSite == 1)
                        {
                            list.Add(site.Host);
                        }
                    }

                    if (StatForm.MeasureEngine.State == MeasureEngineState.解析成功)
                    {

                        StatForm.MeasureEngine.BatchRefreshAll();
                        this.statusPanel1.ToolTipText = (list.Count > 0 ? list[0] : "") + "开始更新数据";
                        this.uicontext.ReLoad();
                        this.webBrowser.Url = new Uri(Valletor.SharpSeoMaster.Core.Constant.LinkList[0]);
                    }
                }
            }
            else
            {
                if (Valletor.ValmeTro.Online.RemoteProxy.OnlineState == OnlineState.在线)//在线状态不需控制，可以无限刷新
                {
                    this.StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();
                    if (StatForm.MeasureEngine.State == MeasureEngineState.解析成功)
                    {
                        
                        StatForm.MeasureEngine.BatchRefreshAll();
                        this.statusPanel1.ToolTipText = Valletor.SharpSeoMaster.Core.Constant.UiToolTip;
                        this.uicontext.ReLoad();
                        
                    }
                }
                else //离线状态，非注册版，需要控制刷新
                {
                    if ((this.timerStatus.Tag != null) && (((DateTime)this.timerStatus.Tag).AddHours(3) > DateTime.Now))
                    {
                        //检测到未过3小时，不让刷新
                    }
                    else
                    {
                        this.StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();
                        //更新是否禁止删除
                        foreach (SiteInfo site in StatForm.SiteManager.SiteList)
                        {
                            if (site.LimitSite == 1)
                            {
                                list.Add(site.Host);
                            }
                        }

                        if (StatForm.MeasureEngine.State == MeasureEngineState.解析成功)
                        {

                            StatForm.MeasureEngine.BatchRefreshAll();
                            this.statusPanel1.ToolTipText = (list.Count > 0 ? list[0] : "") + "开始更新数据";
                            this.uicontext.ReLoad();
                            this.webBrowser.Url = new Uri(Valletor.SharpSeoMaster.Core.Constant.LinkList[0]);
                        }
                    }
                }
            }
        }

        private void HideInTaskbar()
        {
            notifyIcon.BalloonTipText = "光芒自动在后台运行.";
            notifyIcon.ShowBalloonTip(3);
            Hide();
        }

        /// <summary>
        /// 请在form load时调用
        /// </summary>
        private void SetSitelistFormLocation()
        {
            this.sitelistForm.Location = new Point(this.Location.X + 5, this.Location.Y + 142);
        }
        #endregion

        #region 风格菜单函数
        private void office2007黑色系ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlsStyle(VisualStyle.Office2007Black);
        }
        private void office2007银色系ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlsStyle(VisualStyle.Office2007Silver);
        }
        private void mediaPlayerOrangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlsStyle(VisualStyle.MediaPlayer10);
        }
        private void office2007BlueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlsStyle(VisualStyle.Office2007Blue);
        }
        private void mediaPlayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlsStyle(VisualStyle.MediaPlayer11);
        }
        private void mediaPlayer蓝色系ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlsStyle(VisualStyle.MediaPlayer12);
        }
        private void office2003ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlsStyle(VisualStyle.Office2003);
        }
        private void 普通风格ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlsStyle(VisualStyle.Plain);
        }
        private void iDE2005风格ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlsStyle(VisualStyle.IDE2005);
        }
        #endregion

        #region 防篡改函数
        private void InvokeTamperproofWarnForm()
        {
            // Called from the check's thread: the warning window is made and shown on the window's thread.
            BeginInvoke(new MethodInvoker(delegate()
            {
                if (tamperproofWarnForm == null)
                {
                    try
                    {
                        tamperproofWarnForm = Valletor.ValmeTro.Measure.Function.Tamperproof.TryCreateWarnForm();
                    }
                    catch (Exception x)
                    {
                        MessageBox.Show(x.Message);
                    }
                    if (tamperproofWarnForm == null)
                    {
                        timerTamperproof.Interval = 15 * 60 * 1000;  //15分钟后再试 
                        return;
                    }
                }
                if (tamperproofWarnForm.DialogResult == DialogResult.Cancel)
                {
                    timerTamperproof.Interval = 2 * 60 * 1000;
                    return;
                }
                if (timerTamperproof.Tag != null)
                {
                    Thread oldthread = (Thread)timerTamperproof.Tag;
                    if (oldthread.ThreadState != ThreadState.Stopped)
                    {
                        oldthread.Abort();
                    }
                }
                if (tamperproofWarnForm.ShowDialog(StatForm) == DialogResult.OK)
                {

                    Uri uri = new Uri(tamperproofWarnForm.WarnUrl);
                    Valletor.ValmeTro.Measure.StatForm.OpenLink(null, tamperproofWarnForm.WarnUrl, true);
                    tamperproofWarnForm.Close();
                }

            }));
        }

        private void DoTamperproof()
        {
            Thread t = new Thread(new ThreadStart(delegate() {
                string result = Valletor.ValmeTro.Measure.Function.Tamperproof.DoTamperproof();
                if (result != null)
                {
                    InvokeTamperproofWarnForm();
                }
            }));

            if (timerTamperproof.Tag != null)
            {
                Thread oldthread = (Thread)timerTamperproof.Tag;
                if (oldthread.ThreadState != ThreadState.Stopped)
                {
                    oldthread.Abort();
                }
            }

            t.IsBackground = true;
            t.Start();
            timerTamperproof.Tag = t;
        }

        private void timerTamperproof_Tick(object sender, EventArgs e)
        {
            if (Settings.Default.EnableTamperproof)
            {
                if (Program.NetTime.Now.DayOfWeek == DayOfWeek.Sunday)
                {
                    if (Program.NetTime.Now.Hour >= 17 && Program.NetTime.Now.Hour <= 18)
                    {
                        if (Program.NetTime.Now.Year == Settings.Default.LastTamperproofDateTime.Year && Program.NetTime.Now.Month == Settings.Default.LastTamperproofDateTime.Month &&
                            Program.NetTime.Now.Day == Settings.Default.LastTamperproofDateTime.Day)
                        {
                            return;
                        }
                        else
                        {
                            try
                            {
                                DoTamperproof();
                                Settings.Default.LastTamperproofDateTime = Program.NetTime.Now;
                                Settings.Default.Save();
                            }
                            finally
                            {

                            }
                            
                        }
                    }
                }
            }
        }

        public void RefreshTamperproofInterval()
        {
            timerTamperproof.Stop();
            timerTamperproof.Interval = 520000;
            timerTamperproof.Start();
        }

        #endregion

        #region 快照、流量统计、关键词、关键词趋势、友链窗口加载完成处理函数

        private void snapshotfunc_AfterDocumentComplete(object sender, EventArgs e)
        {
            timerUpdateHtml.Stop();

            snapshotfunc.ss.Clear();
            IntType = "snap";

            if (CurrentSite != null)
            {
                HostBak = CurrentSite.Host;
                ScrollToVertical = GetScrollToVertical(snapshotfunc.Document); 
            }

        }


        private void webstat_AfterDocumentComplete(object sender, EventArgs e)
        {
            timerUpdateHtml.Stop();
            webstat.ss.Clear();
            IntType = "webstat";

            if (CurrentSite != null)
            {
                HostBak = CurrentSite.Host;
            }

        }

        private void statfunc_AfterDocumentComplete(object sender, EventArgs e)
        {

            timerUpdateHtml.Stop();
            statfunc.ss.Clear();
            IntType = "stat";

            if (CurrentSite != null)
            {
                HostBak = CurrentSite.Host;
            }


        }

        private void webstat_BeforeRun(object sender, EventArgs e)
        {
            webstat.MyHost = webBrowser.Url.ToString();
        }

        private void friendlinkfunc_AfterDocumentComplete(object sender, EventArgs e)
        {
            timerUpdateHtml.Stop();
            friendlinkfunc.flc.Clear();
            IntType = "linkchange";

            if (CurrentSite != null)
            {
                HostBak = CurrentSite.Host;
            }

        }

        #endregion

        #region 监控函数和页面加载完成等

        private void MeasureChangeNotifierInstance_OnMeasureChange(MeasureChange change)
        {
           
            if (change != null)
            {
                if (change.State == MeasureState.成功)
                {
                    this.uicontext.ReLoad();
                    if (CurrentSite != null)
                    {
                        if (change.Site.Host == CurrentSite.Host)
                        {
                            //没有选中友链监控的情况才跳过
                            if (CurrentSite.Tab.Fixed3DStyle != Fixed3DStyles.Selected)
                            {
                                if (change.Name == "友链监控" || change.Name=="防篡改监控")
                                {

                                }
                                else
                                {
                                    return;
                                }
                            }
                             
                                                    
                        }
                    }
                    LoadNotifyBox();


                }
                MeasureViewForm.Load(CurrentSite, tabSites);
            }

            
        }

        private void btnDataView_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = Application.StartupPath + "\\数据视窗.exe";

            p.Start();
        }
        #endregion

        #region DocumentComplete 处理函数
        private void sitekeywordrank_AfterDocumentComplete(object sender, EventArgs e)
        {

            timerUpdateHtml.Stop();
            sitekeywordrank.ssr.Clear();
            IntType = "skr";

            if (CurrentSite != null)
            {
                HostBak = CurrentSite.Host;
            }

        }

        private void tamperproof_AfterDocumentComplete(object sender, EventArgs e)
        {
            timerUpdateHtml.Stop();
            IntType = "tamperproof";

            if (CurrentSite != null)
            {
                HostBak = CurrentSite.Host;
            }

        }
        #endregion

        #region 界面函数
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (Control.MouseButtons == MouseButtons.Right)
            {
                menuOption.ShowDropDown();
            }
            else
            {
                WindowState = FormWindowState.Normal;
                Activate();
            }
        }

        private void btnCloseApplication_Click(object sender, EventArgs e)
        {
            exit = true;
            Close();
        }

        private void tabControl_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
                CurrentSite = newPage != null ? (SiteInfo)newPage.Tag : null;
        }

        private void timerUpdateHtml_Tick(object sender, EventArgs e)
        {
            uicontext.UpdateTags();
        }

        /// <summary>
        /// 显示浏览器菜单
        /// </summary>
        /// <param name="point">坐标</param>
        /// <param name="visible">是否不要全选并复制</param>
        public void ShowBrowserMenu(Point point, bool visible, MeasureItem mi)
        {
            if (mi == null)
            {
            }
            else if (mi.Name == Valletor.ValmeTro.Measure.Constant.MC_收录快照)
            {
                IntType = "外链数量";
                menuSnapshot.Tag = mi;
                menuSnapshot.Show(point);
            }
            else if (mi.Name == Valletor.ValmeTro.Measure.Constant.MC_网站关键字排名 || mi.Name == Valletor.ValmeTro.Measure.Constant.MC_百度关键词ABCD)
            {
                IntType = "关键词";
                menuKeyword.Tag = mi;
                menuKeyword.Show(point);
            }
            else if (mi.Name == Valletor.ValmeTro.Measure.Constant.MC_防篡改监控)
            {
                IntType = "防篡改监控";
                menutamperproof.Tag = mi;
                menutamperproof.Show(point);
            }
            else if (mi.Name == Valletor.ValmeTro.Measure.Constant.MC_友链监控)
            {
                IntType = "友链监控";
                menuFriend.Tag = mi;
                menuFriend.Show(point);
            }
            else if (mi.Name == Valletor.ValmeTro.Measure.Constant.MC_流量统计
                ||mi.Name==Valletor.ValmeTro.Measure.Constant.MC_流量统计详情)
            {
                IntType = "流量统计";
                menuStat.Tag = mi;
                menuStat.Show(point);
            }
            else if (mi.Name == MC_百度关键字指数)
            {
                IntType = MC_百度关键字指数;
                menuKeywordRank.Tag = mi;
                this.menuKeywordRank.Show(point);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (Settings.Default.IsRegister == false)
            {
                if (this.StatusBarNotifyBox.Visible == false)
                {
                    this.statusPanel1.ToolTipText = "正在更新数据，请稍后－建议：由于访问人数较多进行，亦可每周7天中的周日，0-8点的时间段免费更新系统数据";
                    RefreshAllMeasure();
                    this.statusPanel1.ToolTipText = "更新数据结束，感谢您的支持──技术支持：全国Discuz论坛www.discuz.net";
                    timerStatus.Tag = DateTime.Now;//离线状态，非注册版专用
                }
                else
                {
                    this.statusBar.Visible = false;
                    this.StatusBarNotifyBox.Show();
                }
            }
            else
            {
                if (Settings.Default.EnableVIP == false)
                {
                    if (MessageBox.Show(StatForm, "向光芒反馈一下吧~~~谢谢！", this.Text, MessageBoxButtons.OK) == DialogResult.OK)
                    {
                        System.Diagnostics.Process p = new System.Diagnostics.Process();
                        p.StartInfo.FileName = "http://www.discuz.net/thread-1462442-1-1.html";
                        p.Start();
                    }
                }

                if (this.StatusBarNotifyBox.Visible == true)
                {
                    this.StatusBarNotifyBox.Visible = false;
                }

                this.statusPanel1.ToolTipText = "正在更新数据，请稍后...";
                RefreshAllMeasure();
                this.statusPanel1.ToolTipText = "更新数据结束，感谢您的支持──技术支持：支持社区 www.support.example";
                timerStatus.Tag = DateTime.Now;//离线状态，非注册版专用
            }
        }

        public void menuAddSite_Click(object sender, EventArgs e)
        {
            EditSiteForm esf = new EditSiteForm();
            if (esf.ShowDialog(StatForm) == DialogResult.OK)
            {
                AddSite(esf.NameText, esf.HostText, esf.SiteKeyword == null);
                SiteInfo si = StatForm.SiteManager.FindHost(esf.HostText);
                if (si != null)
                {
                    si.Keywordlist = esf.SiteKeyword;
                    StatForm.SiteManager.Save();
                    StatForm.DataPreparer.AddSiteMeasures(si);
                }
                DispatCurrentSite(si, true);
            }
        }


        private void menuRefreshMeasure_Click(object sender, EventArgs e)
        {
            if (CurrentSite == null)
            {
                return;
            }
            StatForm.MeasureEngine.MeasureManager.RefreshMeasureDaily(CurrentSite.Host);
        }

        private void menuKeyword_Click(object sender, EventArgs e)
        {
            KeywordEdit();
        }

        /// <summary>
        /// 请使用窗体的样式属性（Form.VisualStyle）保存，仅用于保存窗体的样式！
        /// </summary>
        /// <param name="style"></param>
        public void SaveStyle(VisualStyle style)
        {
            timerFirstRefresh.Tag = style;
        }        

        private void timerRefreshMeasure_Tick(object sender, EventArgs e)
        {
            if (StatForm == null)
            {
                return;
            }
            if (StatForm.Visible == false)
            {
                //有窗体关闭时，则关掉本窗体
                Close();
            }
        }

        private void timerFirstRefresh_Tick(object sender, EventArgs e)
        {
            SetControlsStyle((VisualStyle)timerFirstRefresh.Tag);
            timerFirstRefresh.Stop();
        }

        private void timerIcon_Tick(object sender, EventArgs e)
        {
            if (flash)
            {
                this.notifyIcon.Text = "有更新";
                this.notifyIcon.Icon = Resources.logo1;
            }
            else
            {
                this.notifyIcon.Text = "光芒";
                this.notifyIcon.Icon = Resources.logo;
            }
            flash = !flash;
        }

        private void menuEditSite_Click(object sender, EventArgs e)
        {
            EditSite(CurrentSite);
        }

        private void menuDeleteSite_Click(object sender, EventArgs e)
        {
            if (CurrentSite == null)
            {
                return;
            }
            RemoveSite(CurrentSite);
        }

        private void menuOption_Click(object sender, EventArgs e)
        {
            if (!menuAutoRun.Enabled)
            {
                menuAutoRun.Enabled = !Util.IsAutoRun || (Util.IsAutoRun && Util.AutoRunPath == Application.ExecutablePath);
            }
        }

        private void menuAutoRun_Click(object sender, EventArgs e)
        {
            Settings.Default.AutoRun = menuAutoRun.Checked = !menuAutoRun.Checked;

            if (Settings.Default.AutoRun == true)
            {
                Util.AutoRunPath = Application.ExecutablePath;
            }
            else
            {
                Util.AutoRunPath = "";
            }

            Settings.Default.Save();
        }

        private void btnStatInfo_Click(object sender, EventArgs e)
        {
            ShowStatForm();
        }


        private void menuIntelliChart_Click(object sender, EventArgs e)
        {
            Settings.Default.IntelliChartDisplay = menuIntelliChart.Checked = !menuIntelliChart.Checked;
            Settings.Default.Save();
        }

        private void menuPopupOnChange_Click(object sender, EventArgs e)
        {
            
            Settings.Default.PopupOnChange = menuPopupOnChange.Checked = !menuPopupOnChange.Checked;
            Settings.Default.Save();
        }

        private void menuFlashOnChange_Click(object sender, EventArgs e)
        {
            Settings.Default.FlashOnChange = menuFlashOnChange.Checked = !menuFlashOnChange.Checked;
            Settings.Default.Save();
        }

        private void btnAbout_MouseUp(object sender, MouseEventArgs e)
        {
            menuAbout_Click(sender, e);
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            AboutForm f = new AboutForm();
            f.ShowDialog(StatForm);
        }

        private void menuOpenHomepage_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = "http://back.product.example/";
            p.Start();
        }

        private void tabSites_DoubleClickTab(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage page)
        {
            //When double clicke a Tab, Measurement should be refreshed
            menuRefreshMeasure_Click(null, null);
        }

        private void tabSites_ClosePressed(object sender, EventArgs e)
        {
        }
        private void 同步数据到服务器ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 从服务器下载数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 我要购买ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = "http://bbs.product.example/index.php?s=/default/register/detail/guid/WB00005831/p/F0BA3E3221F57015B47F8388794B87DB.html";
            p.Start();
        }

        private void statusPanel1_Click(object sender, EventArgs e)
        {
            ShowAllChangeRecord();
        }

        private void timerStatus_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Settings.Default.IsRegister == false)
                {
                    this.timerStatus.Stop();
                    this.StatusBarNotifyBox.Visible = true;
                }
                else
                {
                    if (Settings.Default.IsRegister && RemoteProxy.OnlineState == OnlineState.在线)
                    {
                        this.timerStatus.Stop();
                        this.StatusBarNotifyBox.Visible = true;
                    }
                    else if (Settings.Default.IsRegister && RemoteProxy.OnlineState == OnlineState.离线并计算过期时间成功)
                    {
                        this.timerStatus.Stop();
                        this.StatusBarNotifyBox.Visible = true;
                    }
                }

            }
            catch
            {

            }
        }

        private void 免费换取ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void statusPanel1_MouseEnter(object sender, EventArgs e)
        {
            ShowAllChangeRecord();
        }

        private void statusPanel1_MouseLeave(object sender, EventArgs e)
        {
        }

        private void 整站PRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrForm f = new PrForm();
            f.Show();
        }

        private void 网页全面分析ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InfoForm f = new InfoForm();
            f.Show();
        }

        private void wHOISToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WhoisForm f = new WhoisForm();
            f.Show();
        }

        private void 友链交换ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void accessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AccessForm f = new AccessForm();
            f.Show();
        }

        private void lblVIP_MouseClick(object sender, MouseEventArgs e)
        {
            if (Settings.Default.EnableVIP)
            {
                AfterBuyVIPForm f = new AfterBuyVIPForm();
                f.Show();
            }
            else
            {
                VIPForm f = new VIPForm();
                f.Show();
            }
        }

        private void 分组管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void timerLog_Tick(object sender, EventArgs e)
        {
            if (Settings.Default.IsRegister == false)
            {
                if (Directory.Exists(Path.GetDirectoryName(Util.GetRegKeyPath))==false)
                {
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(Util.GetRegKeyPath));
                    }
                    catch (Exception ex)
                    {
#if DEBUG
                        ex.ToLog();
#endif
                        return;
                    }
                }
                using (StreamWriter sw = new StreamWriter(Util.GetRegKeyPath))
                {
                    sw.WriteLine(Valletor.SharpSeoMaster.Core.Constant.UiMemberTips);
                }
                this.lblVIP.BackColor = Color.Yellow;
                this.lblVIP.Text = "请注册光芒，享受完整功能!";
                return;
            }

            if (Settings.Default.IsRegister && RemoteProxy.OnlineState == OnlineState.在线)
            {
                try
                {
                    ProInfo pi = RemoteProxy.QueryProInfo();

                    //在线状态下，显示被查询到的超时时间

                    if (Settings.Default.EnableVIP == true)
                    {
                        Settings.Default.Save();
                        this._showInfo(pi.Overtime.ToShortDateString());

                        //制造信息通知
                        SetText td = new SetText(SetlblVIPBackColor);
                        this.Invoke(td, Color.Transparent);
                    }
                    else
                    {

                        switch (Settings.Default.IsRegister)
                        {
                            case true:
                                Settings.Default.TriedCount = 3;
                                Settings.Default.Overtime = pi.Overtime;
                                Settings.Default.InstallDateTime = pi.InstallDateTime;
                                Settings.Default.EnableVIP = true; ;
                                Settings.Default.LastUpdateDateTime = Valletor.ValmeTro.Online.RemoteProxy.NetTime.Now;
                                Settings.Default.SoftName = Valletor.ValmeTro.Online.Constant.MySoftName;
                                Settings.Default.LogTime = Valletor.ValmeTro.Online.RemoteProxy.NetTime.Now;
                                Settings.Default.IsLogSend = false;
                                Settings.Default.Save();
                                this._showInfo(pi.Overtime.ToShortDateString());

                                //制造信息通知
                                SetText td = new SetText(SetlblVIPBackColor);
                                this.Invoke(td, Color.Transparent);

                                break;

                            case false:
                                this.lblStatus.ResetBackColor();
                                this._showInfo("用完整解决方案促进网站盈利，　　　　您还是考虑注册一下吧！");
                                Application.Exit();//防止docable window bug
                                Application.Exit();
                                return;

                        }
                    }
                }
                catch (Exception)
                {
                    switch (Settings.Default.EnableVIP)
                    {
                        case true:
                            Settings.Default.SoftName = Valletor.ValmeTro.Online.Constant.MySoftName;
                            Settings.Default.LogTime = Valletor.ValmeTro.Online.RemoteProxy.NetTime.Now;
                            Settings.Default.IsLogSend = false;
                            Settings.Default.Save();
                            try
                            {
                                this._showInfo(Settings.Default.Overtime.ToShortDateString() + "~" + DateTime.MaxValue.ToShortDateString());
                            }
                            catch (Exception ex2)
                            {
#if DEBUG
                                ex2.ToLog();
#endif
                            }


                            //制造信息通知
                            SetText td = new SetText(SetlblVIPBackColor);
                            this.Invoke(td, Color.Transparent);

                            break;

                        case false:
                            this.StatusBarNotifyBox.Title = "";
                            this.StatusBarNotifyBox.Content = Valletor.SharpSeoMaster.Core.Constant.UiMemberTips;

                            this.StatusBarNotifyBox.Show();


                            break;
                    }
                }
            }
            else if (Settings.Default.IsRegister == true && RemoteProxy.OnlineState == OnlineState.离线并计算过期时间成功)
            {
                //在离线状态下，不管更改系统时间是否成功，都显示被计算出的超时时间
                Settings.Default.SoftName = Valletor.ValmeTro.Online.Constant.MySoftName;
                Settings.Default.LogTime = Valletor.ValmeTro.Online.RemoteProxy.NetTime.Now;
                Settings.Default.IsLogSend = false;
                Settings.Default.Save();
                this._showInfo(Settings.Default.Overtime.ToShortDateString() + "~" + DateTime.MaxValue.ToShortDateString());

                //制造信息通知
                SetText td = new SetText(SetlblVIPBackColor);
                this.Invoke(td, Color.Transparent);
            }
            else if (Settings.Default.IsRegister && RemoteProxy.OnlineState == OnlineState.离线并计算过期时间失败)
            {
                if (Settings.Default.EnableVIP == true)
                {
                    Settings.Default.SoftName = Valletor.ValmeTro.Online.Constant.MySoftName;
                    Settings.Default.LogTime = Valletor.ValmeTro.Online.RemoteProxy.NetTime.Now;
                    Settings.Default.IsLogSend = false;
                    Settings.Default.Save();
                    this._showInfo(Settings.Default.Overtime.ToShortDateString() + "~" + DateTime.MaxValue.ToShortDateString());

                    //制造信息通知
                    SetText td = new SetText(SetlblVIPBackColor);
                    this.Invoke(td, Color.Transparent);
                }
                else
                {
                    //未成为VIP，那么就提示尚未成为VIP
                    this.lblStatus.ResetBackColor();
                    this._showInfo("存在某种原因，非法操作── 请再次注册光芒，享受之!");
                }

            }
        }

        private void _showInfo(string info)
        {
            this.lblStatus.Text = info;
        }

        #endregion

        #region 界面监控
        private void btnBatchQuery_MouseUp(object sender, MouseEventArgs e)
        {
            menuBatchQuery.Show(this.btnBatchQuery,  this.btnBatchQuery.Width, this.btnBatchQuery.Height);
        }

        private void _BatchQuerySite(string measurename, BatchQueryCategory bqc)
        {
            FrmBatchQuery f = new FrmBatchQuery(bqc, StatForm);
            if (f.ShowDialog(StatForm) == DialogResult.OK)
            {

                StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();
                if ((Settings.Default.IsRegister == true) && (Settings.Default.EnableVIP == true))
                {
                    if ((this.timerStatus.Tag != null) && (((DateTime)this.timerStatus.Tag).AddHours(24) > DateTime.Now) && f.BatchQueryStr.Contains(".") == false)
                    {
                        //检测到未过24小时，不让刷新
                    }
                    else
                    {
                        if (f.BatchQueryStr.Length == 0)
                        {
                            return;
                        }
                        List<string> ls = new List<string>(Regex.Split(f.BatchQueryStr, "\r\n"));
                        if (StatForm.MeasureEngine.State == MeasureEngineState.解析成功 && ls.Count != 0)
                        {
                            StatForm.MeasureEngine.MeasureManager.ItemStateList.Clear();
                           

                            this.timerStatus.Tag = DateTime.Now;
                            if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询综合指标)
                            {
                                StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryG(ls);
                            }
                            else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询关键词排名)
                            {
                                foreach (string s in ls)
                                {
                                    string[] ss = s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (ss.Length == 2)
                                    {
                                        StatForm.MeasureEngine.MeasureManager.RefreshMeasure(KeywordRank.BuildMeasureName(ss[0], ss[1]));
                                        ThreadQueueHelper.WaitInMinutes();
                                    }
                                }
                            }
                            else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询友链)
                            {
                                StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryF(ls);
                            }
                            else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询防篡改)
                            {
                                StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryT(ls);
                            }
                            else if (measurename == "批量删除站点")
                            {
                                string leftKeyword = f.LeftKeyword;
                                string rightKeyword = f.RightKeyword;
                                StatForm.MeasureEngine.MeasureManager.RefreshBatchRemove(ls, leftKeyword, rightKeyword);
                            }
                            else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询自动提取关键词)
                            {
                                StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryAK(ls);
                            }
                        }
                        else
                        {
                            MessageBox.Show(StatForm, "没有批量操作的监视器可以执行", Valletor.SharpSeoMaster.Core.Constant.UiTitle);
                        }
                    }
                }
                else
                {
                    if (Valletor.ValmeTro.Online.RemoteProxy.OnlineState == OnlineState.在线)//在线状态不需控制，可以无限刷新
                    {
                        StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();
#region Code
                        if (f.BatchQueryStr.Length == 0)
                        {
                            return;
                        }
                        List<string> ls = new List<string>(Regex.Split(f.BatchQueryStr, "\r\n"));
                        if (StatForm.MeasureEngine.State == MeasureEngineState.解析成功 && ls.Count != 0)
                        {
                            StatForm.MeasureEngine.MeasureManager.ItemStateList.Clear();

                            this.timerStatus.Tag = DateTime.Now;
                            if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询综合指标)
                            {
                                StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryG(ls);
                            }
                            else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询关键词排名)
                            {
                                foreach (string s in ls)
                                {
                                    string[] ss = s.Split(' ');
                                    if (ss.Length == 2)
                                    {
                                        StatForm.MeasureEngine.MeasureManager.RefreshMeasure(KeywordRank.BuildMeasureName(ss[0], ss[1]));
                                        ThreadQueueHelper.WaitInMinutes();
                                    }
                                }
                                MessageBox.Show(StatForm, "批量查询关键词排名命令已经执行!", Valletor.SharpSeoMaster.Core.Constant.UiTitle);
                            }
                            else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询友链)
                            {
                                StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryF(ls);
                            }
                            else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询防篡改)
                            {
                                StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryT(ls);
                            }
                            else if (measurename == "批量删除站点")
                            {
                                string leftKeyword = f.LeftKeyword;
                                string rightKeyword = f.RightKeyword;
                                StatForm.MeasureEngine.MeasureManager.RefreshBatchRemove(ls, leftKeyword, rightKeyword);
                            }
                            else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询自动提取关键词)
                            {
                                StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryAK(ls);
                            }
                        }
                        else
                        {
                            MessageBox.Show(StatForm, "没有批量操作的监视器可以执行", Valletor.SharpSeoMaster.Core.Constant.UiTitle);
                        }
#endregion
                    }
                    else //离线状态，非注册版，需要控制刷新
                    {
                        if ((this.timerStatus.Tag != null) && (((DateTime)this.timerStatus.Tag).AddHours(3) > DateTime.Now) && f.BatchQueryStr.Contains(".") == false)
                        {
                            //检测到未过3小时，不让刷新
                        }
                        else
                        {
                            StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();

                            if (f.BatchQueryStr.Length == 0)
                            {
                                return;
                            }
                            List<string> ls = new List<string>(Regex.Split(f.BatchQueryStr, "\r\n"));
                            if (StatForm.MeasureEngine.State == MeasureEngineState.解析成功 && ls.Count != 0)
                            {
                                StatForm.MeasureEngine.MeasureManager.ItemStateList.Clear();
                                this.timerStatus.Tag = DateTime.Now;
                                if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询综合指标)
                                {
                                    StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryG(ls);
                                }
                                else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询关键词排名)
                                {
                                    foreach (string s in ls)
                                    {
                                        string[] ss = s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                        if (ss.Length == 2)
                                        {
                                            StatForm.MeasureEngine.MeasureManager.RefreshMeasure(KeywordRank.BuildMeasureName(ss[0], ss[1]));
                                            ThreadQueueHelper.WaitInMinutes();
                                        }
                                    }
                                }
                                else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询友链)
                                {
                                    StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryF(ls);
                                }
                                else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询防篡改)
                                {
                                    StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryT(ls);
                                }
                                else if (measurename == "批量删除站点")
                                {
                                    string leftKeyword = f.LeftKeyword;
                                    string rightKeyword = f.RightKeyword;
                                    StatForm.MeasureEngine.MeasureManager.RefreshBatchRemove(ls, leftKeyword, rightKeyword);
                                }
                                else if (measurename == Valletor.ValmeTro.Measure.Constant.MC_批量查询自动提取关键词)
                                {
                                    StatForm.MeasureEngine.MeasureManager.RefreshBatchQueryAK(ls);
                                }
                            }
                            else
                            {
                                MessageBox.Show(StatForm, "没有批量操作的监视器可以执行", Valletor.SharpSeoMaster.Core.Constant.UiTitle);
                            }
                        }
                    }
                }
            }
        }

        private void 批量查询综合指标ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this._BatchQuerySite(Valletor.ValmeTro.Measure.Constant.MC_批量查询综合指标, BatchQueryCategory.Main);
        }

        private void 批量查询关键词排名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this._BatchQuerySite(Valletor.ValmeTro.Measure.Constant.MC_批量查询关键词排名, BatchQueryCategory.Keyword);
        }

        private void 关键词排名报表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BatchExportKeywordRankForm f = new BatchExportKeywordRankForm();
            f.ShowGroupSites();
            f.Show();
        }

        private void 长尾关键词挖掘ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KeywordLongTailForm kltf = new KeywordLongTailForm(StatForm);
            kltf.Show();
        }

        private void 热门关键词ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HotKeywordForm hkf = new HotKeywordForm(StatForm);
            hkf.Show();
        }

        private void 关键词优化评估ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KeywordEvaluateForm keyevaf = new KeywordEvaluateForm(StatForm);
            keyevaf.Show();
        }

        private void 关键词价值评估ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KeywordValueForm keyvalf = new KeywordValueForm(StatForm);
            keyvalf.Show();
        }

        private void 关键词密度查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KeywordDensityForm keydensf = new KeywordDensityForm(StatForm);
            keydensf.Show();
        }

        private void 从CSSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SiteTrialForm sitesf = new SiteTrialForm();
            sitesf.Show();
        }

        private void ceshiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoginForm2 lf2 = new LoginForm2();
            lf2.Show();
        }

        private void vIP批量查询友链监控ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _BatchQuerySite(Valletor.ValmeTro.Measure.Constant.MC_批量查询友链, BatchQueryCategory.Friendlink);
        }

        private void vIP批量查询网站防篡改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _BatchQuerySite(Valletor.ValmeTro.Measure.Constant.MC_批量查询防篡改, BatchQueryCategory.Tag);
        }

        private void miExportSites_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.FileName = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString();
            saveFileDialog.Title = "导出站点设置";
            saveFileDialog.Filter = "光芒seo(*.tzs)|*.tzs;";
            saveFileDialog.DefaultExt = ".tzs";
            saveFileDialog.AddExtension = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                StatForm.SiteManager.Export(saveFileDialog.FileName);
            }
        }

        private void miImportSites_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Title = "导入站点设置";
            openFileDialog.Filter = "光芒seo(*.tzs)|*.tzs;";
            openFileDialog.DefaultExt = ".tzs";
            openFileDialog.CheckFileExists = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                StatForm.SiteManager.Import(openFileDialog.FileName);
                DispatCurrentSite(CurrentSite, true);
            }
        }

        private void vIP批量自动提取关键词ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _BatchQuerySite(Valletor.ValmeTro.Measure.Constant.MC_批量查询自动提取关键词, BatchQueryCategory.Keyword);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            DispatCurrentSite(CurrentSite, true);
        }

        private void 批量删除站点ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _BatchQuerySite("批量删除站点", BatchQueryCategory.Site);
        }

        private void vIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //先判断是否会员
            if (Settings.Default.EnableVIP)
            {
                AfterBuyVIPForm avf = new AfterBuyVIPForm();
                avf.Show();
            }
            else
            {
                VIPForm vf = new VIPForm();
                vf.Show();
            }
        }

        private void vIP综合查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((Settings.Default.IsRegister == true) && (Settings.Default.EnableVIP == true))
            {
                if ((this.timerStatus.Tag != null) && (((DateTime)this.timerStatus.Tag).AddHours(24) > DateTime.Now))
                {
                    //检测到未过24小时，不让刷新
                }
                else
                {
                    this.timerStatus.Tag = DateTime.Now; //VIP只记录此标志，没后面限制。不影响网站数量增加
                    StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();

                    if (StatForm.MeasureEngine.State == MeasureEngineState.解析成功)
                    {
                        StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();
                        StatForm.MeasureEngine.MeasureManager.RefreshUserDefinedGroup(Valletor.ValmeTro.Measure.VirtualMeasure.调用方法类别vip综合查询);
                    }
                }
            }
            else
            {
                if (Valletor.ValmeTro.Online.RemoteProxy.OnlineState == OnlineState.在线)//在线状态不需控制，可以无限刷新
                {
                    StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();
                    if (StatForm.MeasureEngine.State == MeasureEngineState.解析成功)
                    {

                        StatForm.MeasureEngine.MeasureManager.RefreshUserDefinedGroup(Valletor.ValmeTro.Measure.VirtualMeasure.调用方法类别vip综合查询);

                    }
                }
                else //离线状态，非注册版，需要控制刷新
                {
                    if ((this.timerStatus.Tag != null) && (((DateTime)this.timerStatus.Tag).AddHours(3) > DateTime.Now))
                    {
                        //检测到未过3小时，不让刷新
                    }
                    else
                    {
                        StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();

                        if (StatForm.MeasureEngine.State == MeasureEngineState.解析成功)
                        {
                            StatForm.MeasureEngine.MeasureManager.RuningEngine.MeasureManager.ItemStateList.Clear();
                            StatForm.MeasureEngine.MeasureManager.RefreshUserDefinedGroup(Valletor.ValmeTro.Measure.VirtualMeasure.调用方法类别vip综合查询);
                        }
                    }
                }
            }
        }

        private void btnSiteList_Click(object sender, EventArgs e)
        {
            if (btnSiteList.ImageIndex == 0)
            {
                btnSiteList.ImageIndex = 1;
                btnSiteList.BackColor = Color.Gainsboro;
                this.pnlSiteList.Visible = true;
            }
            else
            {
                btnSiteList.ImageIndex = 0;
                btnSiteList.BackColor = SystemColors.ButtonFace;
                this.pnlSiteList.Visible = false;
            }

        }

        private void btnSiteList_MouseMove(object sender, MouseEventArgs e)
        {

            if (this.btnSiteList.ImageIndex == 0) //隐藏状态，临时显示
            {
                this.pnlSiteList.Visible = true;
            }
        }

        private void pnlSiteList_MouseLeave(object sender, EventArgs e)
        {
            this.pnlSiteList.Visible = false;
            this.btnSiteList.ImageIndex = 0;
            this.btnSiteList.BackColor = SystemColors.ButtonFace;
        }

        private void tvSiteList_MouseLeave(object sender, EventArgs e)
        {
            if (this.btnSiteList.ImageIndex == 0) //隐藏状态，临时显示
            {
                this.pnlSiteList.Visible = false;
            }
        }

        #region 树事件
        private void ShowSiteMenuTree()
        {
            this.tvSiteList.Nodes.Clear();
            foreach (SiteInfo info in StatForm.SiteManager.SiteList)
            {
                if (info.Host != null)
                {
                    TreeNode tn0 = new TreeNode(info.Name);
                    tn0.Tag = info;
                    foreach (string host in info.HostArray)
                    {
                        TreeNode tn = new TreeNode(host);
                        tn.Tag = info;
                        tn0.Nodes.Add(tn);
                    }
                    this.tvSiteList.Nodes.Add(tn0);
                }
            }
        }
        #endregion

        private void tvSiteList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag != null && e.Button == MouseButtons.Right)
            {
                CurrentSite = ((SiteInfo)e.Node.Tag);
                //如果是只有网址没有关键字统计，导入网站关键字并刷新
                if (CurrentSite.Keyword == null)
                {
                    List<string> mk = new List<string>();
                    List<string> selectedkeyword = new List<string>();
                    StringBuilder sb2 = new StringBuilder();
                    foreach (MeasureItem mi in StatForm.MeasureManager.MeasureItemList)
                    {
                        if (mi.Host == CurrentSite.Host)
                        {
                            if (mi.Name == Valletor.ValmeTro.Measure.Constant.MC_网站关键词)
                            {
                                sb2.Append(mi.MeasureValue == null ? "" : mi.MeasureValue.StringValue);
                                break;
                            }
                        }
                    }
                    string[] keywords = sb2.ToString().Split(new char[] { Valletor.ValmeTro.Dal.Constant.SpliterChar }, StringSplitOptions.RemoveEmptyEntries);
                    if (keywords.Length != 0)
                    {
                        for (int p = 0; p != keywords.Length; p++)
                        {
                            mk.Add(keywords[p]);
                        }
                        selectedkeyword = mk;
                        bool flag = true;
                        string[] forindex = new string[selectedkeyword.Count + 1];
                        for (int i = 1; i <= selectedkeyword.Count; i++)
                        {
                            forindex[i] = selectedkeyword[i - 1];
                        }
                        forindex[0] = selectedkeyword[selectedkeyword.Count - 1];
                        StringBuilder sb = new StringBuilder();

                        for (int i = 0; i <= selectedkeyword.Count && flag; i++)
                        {
                            if (forindex[i] == null)
                            {
                                return;
                            }
                            if (sb.Length + forindex[i].Length < 80)
                            {
                                sb.Append(forindex[i] + " ");
                            }
                            else
                            {
                                break;
                            }
                        }
                        sb.Remove(sb.Length - 1, 1);
                        string keywordstr = sb.ToString();
                        foreach (SiteInfo si in StatForm.SiteManager.SiteList)
                        {
                            if (si.Keywordlist == CurrentSite.Keywordlist)
                            {
                                sb.Remove(0, sb.Length);
                                sb.Append(keywordstr);
                                si.MixedKeyword = keywordstr;
                            }
                        }
                    }
                }
                DispatCurrentSite(CurrentSite, true);
                return;
            }
            else if (e.Node.Tag != null && e.Button == MouseButtons.Left)
            {
                CurrentSite = ((SiteInfo)e.Node.Tag);
                if (CurrentSite.Keyword == null)
                {
                    List<string> mk = new List<string>();
                    List<string> selectedkeyword = new List<string>();
                    StringBuilder sb2 = new StringBuilder();
                    foreach (MeasureItem mi in StatForm.MeasureManager.MeasureItemList)
                    {
                        if (mi.Host == CurrentSite.Host)
                        {
                            if (mi.Name == Valletor.ValmeTro.Measure.Constant.MC_网站关键词)
                            {
                                sb2.Append(mi.MeasureValue == null ? "" : mi.MeasureValue.StringValue);
                                break;
                            }
                        }
                    }
                    string[] keywords = sb2.ToString().Split(new char[] { Valletor.ValmeTro.Dal.Constant.SpliterChar }, StringSplitOptions.RemoveEmptyEntries);
                    if (keywords.Length != 0)
                    {
                        for (int p = 0; p != keywords.Length; p++)
                        {
                            mk.Add(keywords[p]);
                        }
                        selectedkeyword = mk;
                        bool flag = true;
                        string[] forindex = new string[selectedkeyword.Count + 1];
                        for (int i = 1; i <= selectedkeyword.Count; i++)
                        {
                            forindex[i] = selectedkeyword[i - 1];
                        }
                        forindex[0] = selectedkeyword[selectedkeyword.Count - 1];
                        StringBuilder sb = new StringBuilder();

                        for (int i = 0; i <= selectedkeyword.Count && flag; i++)
                        {
                            if (forindex[i] == null)
                            {
                                return;
                            }
                            if (sb.Length + forindex[i].Length < 80)
                            {
                                sb.Append(forindex[i] + " ");
                            }
                            else
                            {
                                break;
                            }
                        }
                        if (string.IsNullOrEmpty(CurrentSite.Keyword))
                        {
                            sb.Remove(sb.Length - 1, 1);
                            string keywordstr = sb.ToString();
                            foreach (SiteInfo si in StatForm.SiteManager.SiteList)
                            {
                                if (si.Keywordlist == CurrentSite.Keywordlist)
                                {
                                    sb.Remove(0, sb.Length);
                                    sb.Append(keywordstr);
                                    si.MixedKeyword = keywordstr;
                                }
                            }
                        }
                        else
                        {
                            string keywordstr = CurrentSite.Keyword;
                            foreach (SiteInfo si in StatForm.SiteManager.SiteList)
                            {
                                if (si.Keywordlist == CurrentSite.Keywordlist)
                                {
                                    si.MixedKeyword = keywordstr;
                                }
                            }
                        }
                    }
                }
                DispatCurrentSite(CurrentSite, false);
            }
            else
            {
                return;
            }
        }
        #endregion

        private void 域名批量管理器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DomainForm domainform = new DomainForm(this.StatForm);
            domainform.Show();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            toolStripMenuItem2.DropDown.Show(this.menuStrip, toolStripMenuItem2.Width + 20, 20);
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            toolStripMenuItem7.DropDown.Show(this.menuStrip, toolStripMenuItem7.Width + toolStripMenuItem2.Width + 30, 20);
        }

        private void timerBaiduTask_Tick(object sender, EventArgs e)
        {
            if (StatForm.BaiduTaskStart == false)
            {
                StatForm.BaiduTaskTimer.Start();
                StatForm.BaiduTaskStart = true;
            }
        }

        private void 重新获取BaiduCookieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Valletor.SharpSeoMaster.Core.Constant.UiBaiduCookieInfo, this.StatForm.BaiduLogonName, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.StatForm.CookieSeo = StatForm.BaiduLogonClient.Logon(this.StatForm.BaiduLogonName,
                    this.StatForm.BaiduLogonPassword, new Uri(this.StatForm.BaiduAnalysis.Url),
                     new Uri(Valletor.ValmeTro.Measure.Function.BaiduAnalysis.BaiduBfb),
                    StatForm.CodebaseDir, this.StatForm.CookieSeo);
                if (this.StatForm.CookieSeo.ToString().Contains("ab_sr"))
                {
                    //维护cookie
                    string[] ss = this.StatForm.CookieSeo.ToString().Split(';');
                    foreach (string s in ss)
                    {
                        if (s.Trim().StartsWith("ab_sr"))
                        {
                            this.StatForm.CookieKeyword = s.Trim();
                            this.StatForm.CookieSave = this.StatForm.CookieKeyword + ";" + this.StatForm.CookieCommon;
                            string loginName = Settings.Default.BaiduLogonName;
                            string pwd = Settings.Default.BaiduLogonPassword;
                            uint k = 0;
                            string oldvalve = Valletor.ValmeTro.Measure.CookieManager.GetBaiduCookieValue(out k);
                            if (Valletor.ValmeTro.Measure.CookieManager.UpdateBaiduCookieValue(this.StatForm.CookieSave, k, Application.StartupPath) == false)
                            {
                                MessageBox.Show(StatForm, "存储Cookie信息错误－－请关闭360等恶意软件后再试!", Valletor.SharpSeoMaster.Core.Constant.UiTitle, MessageBoxButtons.OK);
                                Settings.Default.BaiduAccountValid = false;
                                Settings.Default.BaiduCookie = oldvalve;
                            }
                            Settings.Default.BaiduLogonName = loginName;
                            Settings.Default.BaiduLogonPassword = pwd;
                            if (Settings.Default.BaiduCookie != oldvalve || Settings.Default.BaiduAccountValid != false)
                            {
                                Settings.Default.BaiduCookie = this.StatForm.CookieSave;
                                Settings.Default.BaiduAccountValid = true;
                            }
                            break;
                        }
                    }
                }

                if (this.StatForm.CookieSeo == "" || this.StatForm.CookieSeo == "null")
                {
                    MessageBox.Show(this, "获取Cookie信息异常，请关闭360等恶意软件重试！", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.StatForm.TrendGetter = new BaiduKeywordTrendGetter(this.StatForm.BaiduAnalysis.Url,
                        new Uri(Valletor.ValmeTro.Measure.Function.BaiduAnalysis.BaiduBfb), StatForm.CookieSave.ToString());
                    if (Settings.Default.BaiduAccountValid == false)
                    {
                        if (Settings.Default.BaiduLogonName.Trim() == "")
                        {
                            Settings.Default.BaiduAccountValid = false;
                            StatForm.BaiduGetKeywordBack = StatForm.CreateBfbData();
                        }
                        else
                        {
                            MessageBox.Show(this, "Cookie已失效，请重新设置百度登录，并开通关键词趋势功能", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                    }
                    else
                    {
                        //拿到cookie并且有效
                        this.StatForm.TrendGetter.FlushSession();
                    }
                }
            }
        }
    }
}
