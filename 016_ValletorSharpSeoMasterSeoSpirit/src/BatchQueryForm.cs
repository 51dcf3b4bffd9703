/*
 * Shows a StatForm's page HTML in an embedded browser and keeps a map from each element's "key"
 * attribute to the text, value or image source to show in it. OnDocumentCompleted builds that map
 * from the loaded document. OnMeasureStateChanged overwrites entries when a design-mode measure
 * becomes matched or mismatched, and sets documentFinished. The timerUpdateHtml tick then calls
 * UpdateTags to write the map back into the DOM and clears the flag. The stop flag, set on close,
 * ends the DOM loops and the tick early, and closing removes the event subscriptions that the
 * constructor added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpSeoMaster.Sda;
using Valletor.SharpShooter.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.HtmlDataSource;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Online;
using System.Windows.Forms.VisualStyles;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using ICSharpCode.Core;
using Valletor.SharpSeoMaster.Core.SeoRanker;
using mshtml;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class BatchQueryForm : DotNetMagicForm
    {
        #region Components
        private IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private StatusBarControl statusBar;
        private StatusPanel statsInfo;
        private Label label1;
        private Timer timerUpdateHtml;
        private Timer timerRefreshAllSites;
        #endregion

        #region Vars
        /// <summary>
        /// Holds a delegate for OnDocumentCompleted, created in the constructor.
        /// </summary>
        protected WebBrowserDocumentCompletedEventHandler dcHandler = null;
        protected MeasureStateEventHandler msHandler = null;
        /// <summary>
        /// Maps a "key" attribute value to the string written back into that element: its src for
        /// img elements, otherwise its text or value. Filled by OnDocumentCompleted and
        /// OnMeasureStateChanged, and emptied at the end of UpdateTags.
        /// </summary>
        protected Dictionary<string, string> TagsUpdateList = new Dictionary<string, string>();
        protected List<string> selectedlist = new List<string>();

        /// <summary>
        /// Set only when the form closes; the DOM loops and the update tick check it so no work
        /// continues afterwards.
        /// </summary>
        protected bool stop = false;
        protected Timer timerDelay;
        protected StatForm statform;
        protected Point lastMousePoint = new Point();
        /// <summary>
        /// True means TagsUpdateList holds pending changes; OnMeasureStateChanged sets it and the
        /// update tick clears it after calling UpdateTags.
        /// </summary>
        protected bool documentFinished = false;
        protected int siteIndex = 0;
        #endregion
        #region Constructors
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new Container();
            this.webBrowser1 = new WebBrowser();
            this.statusBar = new StatusBarControl();
            this.statsInfo = new StatusPanel();
            this.label1 = new Label();
            this.timerUpdateHtml = new Timer(this.components);
            this.timerRefreshAllSites = new Timer(this.components);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.Text = "webBrowser1";
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // statusBar
            // 
            this.statusBar.CaptionFont = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.statusBar.Location = new System.Drawing.Point(0, 432);
            this.statusBar.Name = "statusBar";
            this.statusBar.Overflow = StatusPanelOverflow.Truncate;
            this.statusBar.Panels.Add(this.statsInfo);
            this.statusBar.PanelStyle.Color2 = Color.Transparent;
            this.statusBar.PanelStyle.MenuFont = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.statusBar.PanelStyle.MenuForeColor = Color.Black;
            this.statusBar.PanelStyle.ShadowSize = 0;
            this.statusBar.PreferredSize = new System.Drawing.Size(240, 24);
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(707, 24);
            this.statusBar.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            // 
            // statsInfo
            // 
            this.statsInfo.AutoSize = StatusBarPanelAutoSize.Contents;
            this.statsInfo.Name = "statsInfo";
            this.statsInfo.Width = 322;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.White;
            this.label1.Location = new System.Drawing.Point(172, 205);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 14);
            this.label1.TabIndex = 2;
            // 
            // timerUpdateHtml
            // 
            this.timerUpdateHtml.Tick += new EventHandler(this.timerUpdateHtml_Tick);
            // 
            // timerRefreshAllSites
            // 
            this.timerRefreshAllSites.Interval = 10;
            this.timerRefreshAllSites.Tick += new EventHandler(this.timerRefreshAllSites_Tick);
            // 
            // BatchQueryForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(707, 456);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.Style = VisualStyle.Office2007Blue;
            this.FormClosed += new FormClosedEventHandler(this.BatchQueryStatForm_FormClosed);
            this.Load += new EventHandler(this.BatchQueryStatForm_Load);
        }
        public BatchQueryForm(StatForm statform)
        {
            InitializeComponent();
            this.statform = statform;
            Text = statform.PageTitle;
            // The page comes from the StatForm's ready-made HTML rather than a URL.
            WebBrowser.DocumentText = statform.ContentHtml;
            WebBrowser.AllowNavigation = false;

            dcHandler = new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
            msHandler = new MeasureStateEventHandler(OnMeasureStateChanged);

            // Removing the delegate before adding it keeps an equal delegate from being subscribed
            // twice; the statform events below follow the same pattern.
            MeasureFactory.MeasureStateChanged -= msHandler;
            MeasureFactory.MeasureStateChanged += msHandler;

            statform.OnRequestBatchQuery -= ShowStatForm;
            statform.OnRequestBatchQueryChart -= ShowChart;
            statform.OnRequestBatchQuery += ShowStatForm;
            statform.OnRequestBatchQueryChart += ShowChart;

        }

        /// <summary>
        /// Each navigation request is first offered to DoCommand, and the browser only navigates
        /// when DoCommand returns false.
        /// </summary>
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (DoCommand(e.Url)) {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Overridable hook for commands carried in a URL; the base version returns true, so every
        /// navigation is cancelled unless a derived form overrides it.
        /// </summary>
        protected virtual bool DoCommand(Uri uri)
        {
            return true;
        }
        private void timerDelay_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 显示统计信息窗体
        /// </summary>
        public void ShowStatForm()
        {
            // Invoke runs the delegate on the thread that owns the form's handle and blocks the
            // caller until it finishes.
            this.Invoke(new Action(delegate()
            {
                    this.BringToFront();
            }));
        }
        /// <summary>
        /// 显示统计图
        /// </summary>
        /// <param name="mi"></param>
        public void ShowChart(MeasureItem mi)
        {
            this.Invoke(new Action(delegate()
            {
                this.BringToFront();
            }));
        }
        #endregion
        #region Properties
        protected WebBrowser WebBrowser { get { return webBrowser1; } }
        protected Timer TimerUpdateHtml { get { return timerUpdateHtml; } }
        protected Timer TimerRefreshAllSites { get { return timerRefreshAllSites; } }
        #endregion
        #region Event Handling

        /// <summary>
        /// Walks up the parent chain until it finds an element whose Name equals the selected head
        /// element's Name; for example, a span inside a matching div returns the div. Returns null
        /// once it passes the root.
        /// </summary>
        private HtmlElement GetMeasureElement(HtmlElement me)
        {
            if (me == null)
                return null;
            if (me.Name != null && me.Name.Equals(statform.SelectedHeadElement.Name))
            {
                return me;
            }
            else
                return GetMeasureElement(me.Parent);
        }
        /// <summary>
        /// Makes two passes. The first covers every element whose key equals the selected head
        /// element's UniqueKey, setting src on img, InnerText on elements that can have children,
        /// and the value attribute on the rest. The second reaches descendants of the matching
        /// top-level element through MSHTML. Each lookup uses the dictionary indexer, so a key
        /// missing from TagsUpdateList throws KeyNotFoundException.
        /// </summary>
        public void UpdateTags()
        {
            if (!IsDisposed && documentFinished)
            {
                foreach (HtmlElement element in WebBrowser.Document.All)
                {
                    // The form can close while this loop runs, so disposal and a missing handle
                    // are checked on every element.
                    if (stop|| this.IsDisposed || !this.IsHandleCreated )
                        break;
                    if (element.GetAttribute("key") == statform.SelectedHeadElement.UniqueKey.ToString())
                    {
                        if (statform.SelectedHeadElement.Name.ToLower() == "img")
                        {
                            element.SetAttribute("src", TagsUpdateList[element.GetAttribute("key")]);
                        }
                        else
                        {
                            if (element.CanHaveChildren)
                                element.InnerText = TagsUpdateList[element.GetAttribute("key")];
                            else
                                element.SetAttribute("value", TagsUpdateList[element.GetAttribute("key")]);
                        }
                    }
                }
                // Counts down from Count to 1 and indexes with i - 1. With head and body as
                // children (Count 2), it checks body at index 1, then head at index 0.
                for (int i = WebBrowser.Document.Body.Parent.Children.Count; i > 0; i--)
                {
                    if (WebBrowser.Document.Body.Parent.Children[i - 1].Name.Equals(statform.SelectedHeadElement.Name))
                    {
                        IHTMLElement2 document = (IHTMLElement2)WebBrowser.Document.Body.Parent.Children[i - 1].DomElement;
                        foreach (IHTMLElement child in document.getElementsByTagName("*"))
                        {
                            if (stop || this.IsDisposed|| !this.IsHandleCreated )
                                break;
                            // Elements without the attribute return null, so the null check comes
                            // before the string comparison.
                            if (child.getAttribute("key", 1) != null && child.getAttribute("key", 1) as string == statform.SelectedHeadElement.UniqueKey.ToString())
                            {
                                if (statform.SelectedHeadElement.Name.ToLower() == "img")
                                {
                                    child.setAttribute("src", TagsUpdateList[child.getAttribute("key", 1) as string]);
                                }
                                else
                                {
                                    child.innerText = TagsUpdateList[child.getAttribute("key", 1) as string];
                                }
                            }
                        }
                        // Only the last matching top-level child is updated.
                        break;
                    }
                }
                // Clearing stops a later tick from applying the same values again.
                TagsUpdateList.Clear();
            }
        }
        private void Document_MouseOver(object sender, HtmlElementEventArgs e)
        {
        }
        /// <summary>
        /// Reacts only to measures in design mode, and only to the Matched and Mismatched states.
        /// It stores a fixed marker string under the measure element's key; the indexer adds the
        /// entry or replaces an existing one. Other states change nothing.
        /// </summary>
        public void OnMeasureStateChanged(MeasureItem measure, MeasureState oldState, MeasureState newState)
        {
            if (measure.InDesignMode)
                switch (newState)
                {
                    case MeasureState.Matched:
                        documentFinished = false;
                        TagsUpdateList[measure.Element.GetAttribute("key")] = "<h1>匹配</h1>";
                        documentFinished = true;
                        break;
                    case MeasureState.Mismatched:
                        documentFinished = false;
                        TagsUpdateList[measure.Element.GetAttribute("key")] = "<h1>不匹配</h1>";
                        documentFinished = true;
                        break;
                }
        }
        protected virtual void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (WebBrowser.Document != null)
            {
                var measureElement = statform.SelectedHeadElement;
                if (measureElement == null)
                {
                    return;
                }
                selectedlist.Clear();
                // When the selected element's UniqueKey equals the key computed over the whole
                // document, the map is rebuilt from scratch. Otherwise, entries are added only
                // from the first element with a matching Name.
                if (measureElement.UniqueKey.ToString() == MeasureHelper.GetUniqueKey(WebBrowser.Document.All).ToString())
                {
                    TagsUpdateList.Clear();
                    foreach (HtmlElement element in WebBrowser.Document.All)
                    {
                        if (stop)
                            break;
                        if (element.Name != null && element.GetAttribute("key") != null && element.Name.Equals(measureElement.Name))
                        {
                            // The first element with a given key wins; later duplicates are
                            // skipped, because Add would throw on a repeated key.
                            if (!TagsUpdateList.ContainsKey(element.GetAttribute("key")))
                            {
                                if (measureElement.Name.ToLower() == "img")
                                {
                                    TagsUpdateList.Add(element.GetAttribute("key"), element.GetAttribute("src"));
                                }

                                else
                                {
                                    if (element.CanHaveChildren)
                                        TagsUpdateList.Add(element.GetAttribute("key"), element.InnerText);
                                    else
                                        TagsUpdateList.Add(element.GetAttribute("key"), element.GetAttribute("value"));
                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (HtmlElement htmlel in WebBrowser.Document.Body.Parent.All)
                    {
                        if (stop)
                            break;
                        if (htmlel.Name.Equals(measureElement.Name))
                        {
                            IHTMLElement2 document = (IHTMLElement2)htmlel.DomElement;
                            // If the map already holds entries, the loop exits without adding any,
                            // so earlier values are kept.
                            if (TagsUpdateList.Count > 0)
                                break;
                            foreach(IHTMLElement child in document.getElementsByTagName("*"))
                            {
                                if (stop)
                                    break;

                                if (child.getAttribute("key", 1) != null && !TagsUpdateList.ContainsKey(child.getAttribute("key", 1) as string))
                                {
                                    if (measureElement.Name.ToLower() == "img")
                                        TagsUpdateList.Add(child.getAttribute("key", 1) as string, child.getAttribute("src", 1) as string);
                                    else
                                    {
                                        TagsUpdateList.Add(child.getAttribute("key", 1) as string, child.innerText);
                                    }
                                }
                            }
                            // Only the first element with a matching Name is scanned.
                            break;
                        }
                    }
                }
                // Writes the total element count of the document to the console.
                Console.WriteLine(string.Format("Scanning,进来了共{0}个标签", WebBrowser.Document.All.Count));
            }
        }
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }
        /// <summary>
        /// Overridable value; the base returns 0.
        /// </summary>
        protected virtual int ThreadBufferCount { get { return 0; } }
        #endregion
        #region 预排名刷新
        /// <summary>
        /// Overridable start address; the base returns an empty string.
        /// </summary>
        protected virtual string InitUrl { get { return ""; } }
        private void timerRefreshAllSites_Tick(object sender, EventArgs e)
        {

        }
        #endregion
        #region Controller
        private void BatchQueryStatForm_Load(object sender, EventArgs e)
        {
            // Starts the 10 ms refresh timer as soon as the form loads.
            timerRefreshAllSites.Start();
        }
        /// <summary>
        /// MeasureFactory's event is reached through the type name, so without removing the handler
        /// here it would keep this closed form reachable and keep calling it.
        /// </summary>
        private void BatchQueryStatForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            stop = true;
            MeasureFactory.MeasureStateChanged -= msHandler;
            statform.OnRequestBatchQuery -= ShowStatForm;
            statform.OnRequestBatchQueryChart -= ShowChart;
        }
        /// <summary>
        /// Applies pending tag changes at most once per signal, and does nothing once the form is
        /// closing.
        /// </summary>
        private void timerUpdateHtml_Tick(object sender, EventArgs e)
        {
            if (stop)
                return;
            if (documentFinished)
            {
                UpdateTags();
                documentFinished = false;
            }
        }
        #endregion
    }
}
