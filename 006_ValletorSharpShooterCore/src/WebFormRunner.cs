/*
 * Drives one web form through a WebBrowser control as a state machine fed by browser events and
 * two Windows Forms timers. Run arms a timeout timer and hooks the before-submit Navigated and
 * DocumentCompleted handlers. It then starts the page by URL, by script, or not at all. When a
 * matching load event arrives, ProcessBeforeSubmitEvent collects data and starts the step timer;
 * timer_Tick then runs pre-scripts, fills fields and submits, and ProcessAfterSubmitEvent decides
 * success from the resulting URL. Success, failure, cancellation, caught errors and timeout all
 * end by setting Finished to true, which tears down timers and handlers and raises OnFormFinish.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Nface;
using mshtml;

using WB = System.Windows.Forms.WebBrowser;
using H = mshtml;
using System.Collections.Generic;
using ICSharpCode.SharpDevelop.Dom;
using System.Web.Services.Protocols;
namespace Valletor.SharpShooter.Core
{
    /// <summary>
    /// WebForm执行器 
    /// </summary>
    public class WebFormRunner
    {
        /// <summary>
        /// 要调用的Web表单
        /// </summary>
        private WebForm form;

        /// <summary>
        /// 设置或获取要调用的Web表单
        /// </summary>
        public WebForm WebForm
        {
            get { return form; }
            set { form = value; }
        }
        /// <summary>
        /// Parameter data passed to every start, pre- and submit script, every field and every data
        /// getter during the run.
        /// </summary>
        WebFormData data;

        public WebFormData Data
        {
            get { return data; }
            set { data = value; }
        }
        /// <summary>
        /// Timer
        /// </summary>
        private Timer timer;

        /// <summary>
        /// TimeoutTimer
        /// </summary>
        private Timer timerTimeout;

        /// <summary>
        /// 浏览器
        /// </summary>
        private WB br;

        /// <summary>
        /// 获取浏览器
        /// </summary>
        public WB Browser
        {
            get
            {
                return br;
            }
            set
            {
                br = value;
            }
        }

        /// <summary>
        /// 成功标记
        /// </summary>
        private bool b_successed;

        /// <summary>
        /// 获取成功标记
        /// </summary>
        public bool Successed
        {
            // False by default; it becomes true only on the no-submit path in timer_Tick, when a
            // target URL matches after submit, or on a timeout when the form's TimeOutIsFailed is
            // false.
            get
            {
                return this.b_successed;
            }
            set
            {
                this.b_successed = value;
            }
        }

        #region 事件
        /// <summary>
        /// 提交页面之前的页面完成事件委托
        /// </summary>
        private WebBrowserNavigatedEventHandler BeforeSubmitNavigated;

        /// <summary>
        /// 提交完页面之后的页面完成事件委托
        /// </summary>
        private WebBrowserNavigatedEventHandler AfterSubmitNavigated;

        /// <summary>
        /// 提交页面之前的导航事件委托
        /// </summary>
        private WebBrowserDocumentCompletedEventHandler BeforeSubmitDocumentCompleted;

        /// <summary>
        /// 提交页面之后的导航事件委托
        /// </summary>
        private WebBrowserDocumentCompletedEventHandler AfterSubmitDocumentCompleted;

        /// <summary>
        /// WebBrowser加载之前事件
        /// </summary>
        private WebFormEventHandler onBeforeLoadPage;

        /// <summary>
        /// WebBrowser加载完成之后事件
        /// </summary>
        private WebFormEventHandler onAfterLoadPage;

        /// <summary>
        /// 提交之前要完成填充数据
        /// </summary>
        private WebFormEventHandler onBeforeFillData;

        /// <summary>
        /// 数据填充完成事件
        /// </summary>
        private WebFormEventHandler onAfterFillData;

        /// <summary>
        /// 数据提交之前
        /// </summary>
        private WebFormEventHandler onBeforeSubmit;

        /// <summary>
        /// 数据成功提交之后
        /// </summary>
        private WebFormEventHandler onAfterSubmit;

        /// <summary>
        /// 提交Timeout
        /// </summary>
        private WebFormEventHandler onTimeout;

        /// <summary>
        /// 表单调用完成
        /// </summary>
        private WebFormEventHandler onFormFinish;

        /// <summary>
        /// 错误事件
        /// </summary>
        private WebFormErrorEventHandler onError;

        #region BeforeLoadPage 同步的
        /// <summary>
        /// WebBrowser加载之前事件
        /// </summary>
        public event WebFormEventHandler BeforeLoadPage
        {
            // Every event accessor in this region is marked Synchronized, so add and remove take a
            // lock on this runner instance and concurrent subscriptions from other threads can't
            // lose handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onBeforeLoadPage += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onBeforeLoadPage -= value;
            }
        }
        #endregion

        #region AfterLoadPage 同步的
        /// <summary>
        /// WebBrowser加载完成之后事件
        /// </summary>
        public event WebFormEventHandler AfterLoadPage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onAfterLoadPage += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onAfterLoadPage -= value;
            }
        }
        #endregion

        #region BeforeFillData 同步的
        /// <summary>
        /// 提交之前要完成填充数据
        /// </summary>
        public event WebFormEventHandler BeforeFillData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onBeforeFillData += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onBeforeFillData -= value;
            }
        }
        #endregion

        #region AfterFillData 同步的
        /// <summary>
        /// 数据填充完成事件
        /// </summary>
        public event WebFormEventHandler AfterFillData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onAfterFillData += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onAfterFillData -= value;
            }
        }
        #endregion

        #region BeforeSubmit 同步的
        /// <summary>
        /// 数据提交之前
        /// </summary>
        public event WebFormEventHandler BeforeSubmit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onBeforeSubmit += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onBeforeSubmit -= value;
            }
        }
        #endregion

        #region AfterSubmit 同步的
        /// <summary>
        /// 数据成功提交之后
        /// </summary>
        public event WebFormEventHandler AfterSubmit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onAfterSubmit += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onAfterSubmit -= value;
            }
        }
        #endregion

        #region OnTimeout 同步的
        /// <summary>
        /// 提交Timeout
        /// </summary>
        public event WebFormEventHandler OnTimeout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onTimeout += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onTimeout -= value;
            }
        }
        #endregion

        #region OnFormFinish 同步的
        /// <summary>
        /// 表单调用完成
        /// </summary>
        public event WebFormEventHandler OnFormFinish
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onFormFinish += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onFormFinish -= value;
            }
        }
        #endregion

        #region OnError 同步的
        /// <summary>
        /// 错误事件
        /// </summary>
        public event WebFormErrorEventHandler OnError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onError += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onError -= value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 创建新的WebFormRunner
        /// </summary>
        /// <param name="form">要执行的Form</param>
        /// <param name="data">参数</param>
        /// <param name="browser">浏览器</param>
        public WebFormRunner(WebForm form, WebFormData data, WB browser)
        {
            // The four browser handlers are kept in fields so that the very same delegate
            // instances can later be detached with -=; Finished and ProcessBeforeSubmitEvent rely
            // on that to unhook them.
            BeforeSubmitNavigated = new WebBrowserNavigatedEventHandler(BeforeSubmitBrowser_Navigated);
            AfterSubmitNavigated = new WebBrowserNavigatedEventHandler(AfterSubmitBrowser_Navigated);
            BeforeSubmitDocumentCompleted = new WebBrowserDocumentCompletedEventHandler(BeforeSubmitBrowser_DocumentCompleted);
            AfterSubmitDocumentCompleted = new WebBrowserDocumentCompletedEventHandler(AfterSubmitBrowser_DocumentCompleted);

            this.WebForm = form;
            this.Data = data;
            // Attaching this empty handler keeps onError from being null, so raising OnError never
            // throws even when no caller subscribed.
            this.onError += new WebFormErrorEventHandler(WebFormRunner_OnError);
            this.WebForm.CheckURL(data);
            if (browser == null)
            {
                this.Browser = new ShooterWebBrowser();
            }
            else
            {
                this.Browser = browser;
                // A reused browser is stopped first so that a load still in progress can't fire
                // the handlers Run attaches next.
                browser.Stop();
            }
            this.timer = new Timer();
            this.timerTimeout = new Timer();

            // Only the step timer's Tick is wired here; the timeout's Tick is attached in Run.
            // Finished detaches both, so after a finished run the step timer no longer reaches
            // timer_Tick even if Run is called again.
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Does nothing itself; it only exists so onError always has a target.
        /// </summary>
        private void WebFormRunner_OnError(object sender, WebFormErrorEventArgs e)
        {

        }
        /// <summary>
        /// 是否暂停
        /// </summary>
        private bool pause = false;

        private bool finished = false;

        /// <summary>
        /// Records whether the timeout timer was running when Pause was called, so Continue
        /// restarts only a timeout that had been active.
        /// </summary>
        bool timerTimeoutStatus = false;

        /// <summary>
        /// 请求暂停
        /// </summary>
        public void Pause()
        {
            this.pause = true;
            // A second Pause before Continue finds the timer already stopped and records false, so
            // the following Continue leaves the timeout stopped.
            if (this.timerTimeout.Enabled)
            {
                this.timerTimeoutStatus = true;
                this.timerTimeout.Stop();
            }
            else
            {
                this.timerTimeoutStatus = false;
            }
        }

        /// <summary>
        /// 请求继续运行
        /// </summary>
        public void Continue()
        {
            this.pause = false;
            if (this.timerTimeoutStatus)
            {
                // Start begins a fresh full interval, so time spent before the pause is not
                // counted against the timeout.
                this.timerTimeout.Start();
            }
        }       

        #region 调试表单
        public void DebugWebForm()
        {
            WebFormEditor.OpenForm(this.WebForm);
        }
        #endregion

        /// <summary>
        /// 是否执行完成
        /// </summary>
        public bool Finished
        {
            get
            {
                return finished;
            }
            set
            {
                // Setting true is the single teardown point: it stops the browser and both timers
                // and detaches every handler the runner may have attached, so no late tick or
                // browser event re-enters the state machine. Removing a handler that was never
                // added does nothing, which is why all four are removed unconditionally.
                if (value == true)
                {
                    this.Browser.Stop();
                    this.timer.Stop();
                    this.timerTimeout.Stop();
                    // A new delegate for the same method on the same instance compares equal, so
                    // this removes the one added in Run.
                    this.timerTimeout.Tick -= new EventHandler(this.timerTimeout_Tick);
                    this.timer.Tick -= new EventHandler(this.timer_Tick);
                    this.Browser.Navigated -= this.AfterSubmitNavigated;
                    this.Browser.Navigated -= this.BeforeSubmitNavigated;
                    this.Browser.DocumentCompleted -= this.AfterSubmitDocumentCompleted;
                    this.Browser.DocumentCompleted -= this.BeforeSubmitDocumentCompleted;
                    // The flag is set before OnFormFinish is raised so subscribers already read
                    // Finished as true; OnFormFinish is raised again each time true is assigned.
                    this.finished = value;
                    if (this.onFormFinish != null)
                    {
                        this.onFormFinish(this, new WebFormEventArgs(this));
                    }
                }
                // Assigning false only clears the flag; nothing is restarted or reattached.
                this.finished = value;
            }
        }      

        /// <summary>
        /// Timer Tick事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void timer_Tick(object sender, EventArgs e)
        {            
            // While paused the timer keeps running, so the step runs on the first tick after
            // Continue.
            if (this.pause && sender == this.timer)
            {
                return;
            }
            // Stopped right away so the fill-and-submit step runs once for the accepted page
            // rather than on every interval.
            this.timer.Stop();
            #region 提交页面填写
            // A form with nothing to submit counts as a success as soon as its page is ready.
            if (!this.WebForm.NeedSubmit)
            {
                ConsoleService.Instance.PrintLine("日志", "[表单完成] - 不需要提交内容.");
                this.Successed = true;
                this.Finished = true;
                return;
            }

            // The after-submit handlers are attached before any script or field runs, so a
            // navigation triggered by the fill or the submit itself reaches
            // ProcessAfterSubmitEvent.
            this.Browser.Navigated += this.AfterSubmitNavigated;
            this.Browser.DocumentCompleted += this.AfterSubmitDocumentCompleted;

            // Each extension event gets a fresh args object; a handler that sets Cancel ends the
            // run, and Successed keeps its current value, false unless something set it earlier.
            if (this.onBeforeFillData != null)
            {
                WebFormEventArgs ea = new WebFormEventArgs(this);
                this.onBeforeFillData(this, ea);
                if (ea.Cancel)
                {
                    ICSharpCode.Core.LoggingService.Debug("WebForm运行被取消。步骤：BeforeFillData,URL:" + this.WebForm.Url);
                    this.Finished = true;
                    return;
                }
            }

            #region 运行脚本
            try
            {
                ConsoleService.Instance.PrintLine("日志", "[开始运行脚本]");

                // Items are keyed into a SortedList so they run in the order ScriptItem's
                // comparison gives, not collection order; two items that compare equal make Add
                // throw, which the catch below handles as a script failure.
                SortedList<ScriptItem, string> sl = new SortedList<ScriptItem, string>();
                foreach (ScriptItem item in this.WebForm.PreScriptItems)
                {
                    // For items with a non-empty WindowPath, overrides are prepended to the item's
                    // Script so confirm answers true and alert shows nothing while that script
                    // runs.
                    if (item.WindowPath != "")
                    {
                        item.Script = "function confirm(str) {return true;} function alert(str) {} " + item.Script;
                    }
                    sl.Add(item, "");
                }

                for (int i = 0; i < sl.Keys.Count; i++)
                {
                    // Each script runs against the browser's current document with the run's
                    // parameter data.
                    sl.Keys[i].ExecScript(Browser.Document, this.Data);
                }

                ConsoleService.Instance.PrintLine("日志", "[运行运行结束]");
            }
            catch (Exception ex)
            {
                // A throwing script stops the remaining ones, raises OnError with the exception
                // and ends the run without success.
                ConsoleService.Instance.PrintLine("日志", "[运行运行失败：" + ex.Message + "]");
                if (this.onError != null)
                {
                    this.onError(this, new WebFormErrorEventArgs(this, ex));
                }
                this.Finished = true;
                return;
            }
            #endregion

            #region 填充数据
            try
            {
                ConsoleService.Instance.PrintLine("日志", "[开始填充数据]");

                // Fields are filled in collection order; the first one that throws skips the rest
                // and ends the run through the catch.
                foreach (Field f in this.WebForm.Fields)
                {
                    f.SetContent(this.Browser.Document, this.Data);
                }
            }
            catch (Exception ex)
            {
                ConsoleService.Instance.PrintLine("日志", "[填充失败：" + ex.Message + "]");
                if (this.onError != null)
                {
                    this.onError(this, new WebFormErrorEventArgs(this, ex));
                }
                this.Finished = true;
                return;
            }
            #endregion
            ConsoleService.Instance.PrintLine("日志", "[完成填充数据]");

            if (this.onAfterFillData != null)
            {
                WebFormEventArgs ea = new WebFormEventArgs(this);
                this.onAfterFillData(this, ea);
                if (ea.Cancel)
                {
                    ICSharpCode.Core.LoggingService.Debug("WebForm运行被取消。步骤：AfterFillData,URL:" + this.WebForm.Url);
                    this.Finished = true;
                    return;
                }
            }

            #region 提交页面

            #region 提交之前扩展事件
            if (this.onBeforeSubmit != null)
            {
                WebFormEventArgs ea = new WebFormEventArgs(this);
                this.onBeforeSubmit(this, ea);
                if (ea.Cancel)
                {
                    ICSharpCode.Core.LoggingService.Debug("WebForm运行被取消。步骤：BeforeSubmit,URL:" + this.WebForm.Url);
                    this.Finished = true;
                    return;
                }
            }
            #endregion

            #region 运行提交操作
            try
            {
                // Only these two modes submit anything; any other mode falls through, and the run
                // then waits for a matching URL or the timeout.
                if (this.WebForm.SubmitMode == SubmitMode.字段提交)
                {
                    ConsoleService.Instance.PrintLine("日志", "[字段提交]");
                    this.WebForm.SubmitAction.Do(this.Browser.Document);
                }
                else if (this.WebForm.SubmitMode == SubmitMode.脚本提交)
                {
                    ConsoleService.Instance.PrintLine("日志", "[脚本提交]");
                    this.WebForm.SubmitScript.ExecScript(this.Browser.Document, this.Data);
                }
            }
            catch (Exception ex)
            {
                ConsoleService.Instance.PrintLine("日志", "[提交失败：" + ex.Message + "]");
                if (this.onError != null)
                {
                    this.onError(this, new WebFormErrorEventArgs(this, ex));
                }
                this.Finished = true;
                return;
            }
            #endregion
            ConsoleService.Instance.PrintLine("日志", "[提交完成]");
            // Success is not decided here: the result comes later from ProcessAfterSubmitEvent or
            // from the timeout.
            if (this.onAfterSubmit != null)
            {
                this.onAfterSubmit(this, new WebFormEventArgs(this));
            }
            #endregion
            #endregion
        }


        /// <summary>
        /// 运行
        /// </summary>
        /// <param name="timeout">每个表单提交超时时间</param>
        /// <param name="waitingForOver">是否等待本表单运行结束</param>
        public void Run(int timeout, bool waitingForOver)
        {
            ConsoleService.Instance.PrintLine("日志", "开始运行表单：" + this.WebForm.Name + "[" + this.WebForm.Location + "]");
            // Windows Forms timer intervals are milliseconds and must be at least 1, so a timeout
            // below 1 makes this setter throw before any handler is hooked.
            this.timerTimeout.Interval = timeout;
            this.timerTimeout.Tick += new EventHandler(timerTimeout_Tick);
            // These handlers wait for the first page to reach the form's start event; once that
            // page is accepted they are swapped for the after-submit handlers.
            this.Browser.Navigated += this.BeforeSubmitNavigated;
            this.Browser.DocumentCompleted += this.BeforeSubmitDocumentCompleted;

            #region 执行扩展事件
            if (this.onBeforeLoadPage != null)
            {
                WebFormEventArgs ea = new WebFormEventArgs(this);
                this.onBeforeLoadPage(this, ea);
                if (ea.Cancel == true)
                {
                    ICSharpCode.Core.LoggingService.Debug("WebForm运行被取消。步骤：BeforeLoadPage,URL:" + this.WebForm.Url);
                    this.Finished = true;
                    return;
                }
            }
            #endregion

            // The timeout starts before the page loads, so it bounds load, fill and submit
            // together; with a timeout of 30000 the whole run must end within 30 seconds of this
            // call, time spent paused aside.
            this.timerTimeout.Start();
            if (!this.WebForm.NeedStartup)
            {
                // Without a start step the fill runs at once, on the browser's current document;
                // sender is null, so the pause check in timer_Tick does not apply.
                this.timer_Tick(null, null);
            }
            else
            {
                if (this.WebForm.StartMode == StartMode.URL启动)
                {
                    // An encoding name GetEncoding rejects is logged and the system default is
                    // kept instead.
                    System.Text.Encoding Encoding = System.Text.Encoding.Default;
                    try
                    {
                        Encoding = System.Text.Encoding.GetEncoding(this.WebForm.Encoding);
                    }
                    catch (Exception ex)
                    {
                        ICSharpCode.Core.LoggingService.Error("Get Encoding error", ex);
                    }

                    var tmpBuffer = new byte[0];
                    try
                    {
                        // Post data that can't be encoded, including a null string, leaves an
                        // empty byte array as the request body.
                        tmpBuffer = Encoding.GetBytes(this.WebForm.PostData);
                    }
                    catch
                    { }
                    // Navigates in the main window with the encoded post data and the form's
                    // headers; the load events then flow into ProcessBeforeSubmitEvent.
                    this.Browser.Navigate(this.WebForm.Url, null, tmpBuffer, this.WebForm.Header);
                }
                else if (this.WebForm.StartMode == StartMode.脚本启动)
                {
                    // The start script runs on whatever document is loaded now; the page it leads
                    // to is picked up by the before-submit handlers.
                    this.WebForm.StartScript.ExecScript(this.Browser.Document, this.Data);
                }
                else
                {
                    // A start mode other than URL or script finishes the run at once without
                    // success.
                    this.Finished = true;
                    return;
                }
            }

            // Blocking mode pumps the message loop every 50 ms; timer ticks and WebBrowser events
            // are delivered through that loop, so without DoEvents Finished could never become
            // true while Run waits here.
            while (waitingForOver)
            {
                if (this.Finished)
                {
                    return;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// TimerTimeout 时间触发
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void timerTimeout_Tick(object sender, EventArgs e)
        {
            // OnTimeout is raised inside try so the teardown in finally happens even if a handler
            // throws; that exception still propagates afterwards.
            try
            {
                if (this.onTimeout != null)
                {
                    this.onTimeout(this, new WebFormEventArgs(this));
                }
            }
            finally
            {
                this.Browser.Stop();
                // The form's TimeOutIsFailed chooses the outcome: true makes a timeout a failure,
                // false counts it as a success.
                this.Successed = !this.WebForm.TimeOutIsFailed;

                this.Finished = true;
            }
        }

        #region 处理WebFormEvent
        /// <summary>
        /// 检查加载事件的URL，并执行相应操作
        /// </summary>
        /// <param name="eventType">事件类型</param>
        /// <param name="url">URL</param>
        private void ProcessBeforeSubmitEvent(string eventType, Uri url)
        {
            // Both the Navigated and the DocumentCompleted handlers call here with their own event
            // name; only the one equal to StartFinishEvent is acted on, the other is ignored.
            if (this.WebForm.StartFinishEvent != eventType)
            {
                return;
            }

            ConsoleService.Instance.PrintLine("日志", "[页面加载 - DocumentCompleted]" + url.ToString());
            // The failure URL is checked first and only when it is non-blank after trimming; it
            // matches as a substring of the loaded URL, so it wins when the completion URL matches
            // too. The completion URL "*" accepts any URL, otherwise it is also a substring, e.g.
            // "/login" accepts "/login?next=1"; URLs matching neither are ignored.
            if ((this.WebForm.StartFailedURL != null) &&
                    (this.WebForm.StartFailedURL.Trim() != "") &&
                    url.OriginalString.Contains(this.WebForm.StartFailedURL.Trim()))
            {
                ConsoleService.Instance.PrintLine("日志", "[页面加载失败 - DocumentCompleted]" + url.ToString());
                this.Successed = false;
                this.Finished = true;
            }
            else if ((this.WebForm.StartDocumentCompleteURL == "*") ||
                        url.OriginalString.Contains(this.WebForm.StartDocumentCompleteURL))
            {

                // Only getters not flagged AfterSubmit run at this stage; each getter's exception
                // is discarded, so one failing getter stops neither the others nor the run.
                foreach (HtmlDocumentDataGetter dataGetter in this.WebForm.DataGetters)
                {
                    if (!dataGetter.AfterSubmit)
                    {
                        try
                        {
                            dataGetter.GetData(this.Browser.Document, this.Data);
                        }
                        catch
                        {
                        }
                    }
                }

                ConsoleService.Instance.PrintLine("日志", "[页面加载完成 - DocumentCompleted]" + url.ToString());

                if (this.onAfterLoadPage != null)
                {
                    WebFormEventArgs ea = new WebFormEventArgs(this);
                    this.onAfterLoadPage(this, ea);
                    if (ea.Cancel == true)
                    {
                        ICSharpCode.Core.LoggingService.Debug("WebForm运行被取消。步骤：AfterLoadPage,URL:" + this.WebForm.Url);
                        this.Finished = true;
                        return;
                    }
                }
                // Detaching here keeps later loads from restarting the step timer; from now on
                // only the after-submit handlers attached in timer_Tick react.
                this.Browser.Navigated -= this.BeforeSubmitNavigated;
                this.Browser.DocumentCompleted -= this.BeforeSubmitDocumentCompleted;
                // Delay before the fill step: a StartInterval of zero or less falls back to the
                // global option, so 0 uses WaittingForLoadInterval while 1500 waits 1500 ms.
                if (this.WebForm.StartInterval <= 0)
                {
                    this.timer.Interval = WebRunnerOption.Instance.WaittingForLoadInterval;
                }
                else
                {
                    this.timer.Interval = this.WebForm.StartInterval;
                }
                this.timer.Start();
            }
        }

        /// <summary>
        /// 检查提交后的URL，并执行相应操作
        /// </summary>
        /// <param name="eventType">事件类型</param>
        /// <param name="url">URL</param>
        private void ProcessAfterSubmitEvent(string eventType, Uri url)
        {
            // Same filtering as before submit, against SubmitFinishEvent, so only one of the two
            // browser events decides the result.
            if (this.WebForm.SubmitFinishEvent != eventType)
            {
                return;
            }
            ConsoleService.Instance.PrintLine("日志", "[提交 - DocumentCompleted]" + url.ToString());
            // Failure URL first, as before submit; a URL matching neither the failure nor the
            // target URL is ignored, leaving the run waiting for another event or the timeout.
            if (this.WebForm.SubmitFailedURL != null && this.WebForm.SubmitFailedURL.Trim() != "" && url.OriginalString.Contains(this.WebForm.SubmitFailedURL.Trim()))
            {
                ConsoleService.Instance.PrintLine("日志", "[提交失败 - DocumentCompleted]" + url.ToString());
                this.Successed = false;
                this.Finished = true;
            }
            else if ((this.WebForm.TargetUrl == "*") || url.OriginalString.Contains(this.WebForm.TargetUrl))
            {
                // On a target match, getters flagged AfterSubmit read the result page, errors
                // discarded, and the run succeeds; TargetUrl "/order/done" matches
                // "/order/done?id=7", and "*" matches any URL.
                foreach (HtmlDocumentDataGetter dataGetter in this.WebForm.DataGetters)
                {
                    if (dataGetter.AfterSubmit)
                    {
                        try
                        {
                            dataGetter.GetData(this.Browser.Document, this.Data);
                        }
                        catch
                        {
                        }
                    }
                }

                ConsoleService.Instance.PrintLine("日志", "[提交成功 - DocumentCompleted]" + url.ToString());
                this.Successed = true;
                this.Finished = true;
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// WebBrowser控件Navigated 事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void BeforeSubmitBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Before the URL check, confirm and alert in the new page's window are replaced so
            // dialogs can't block the control; here confirm answers false, unlike the true answer
            // given to pre-scripts with a WindowPath.
            HtmlDocument doc = this.Browser.Document;
            IHTMLWindow2 win2 = (IHTMLWindow2)doc.Window.DomWindow;
            win2.execScript("function confirm(str) {return false;} function alert(str) {}", "javascript");

            this.ProcessBeforeSubmitEvent("页面跳转完成", e.Url);
        }

        private void AfterSubmitBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Same dialog replacement for pages reached after submit, then the result check.
            HtmlDocument doc = this.Browser.Document;
            IHTMLWindow2 win2 = (IHTMLWindow2)doc.Window.DomWindow;
            win2.execScript("function confirm(str) {return false;} function alert(str) {}", "javascript");

            this.ProcessAfterSubmitEvent("页面跳转完成", e.Url);
        }

        /// <summary>
        /// WebBrowser控件DocumentCompleted 事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void BeforeSubmitBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted counterpart before submit; the form's StartFinishEvent decides
            // whether this or the Navigated call counts.
            this.ProcessBeforeSubmitEvent("页面加载完成", e.Url);
        }

        private void AfterSubmitBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted counterpart after submit; SubmitFinishEvent decides whether this
            // or the Navigated call counts.
            this.ProcessAfterSubmitEvent("页面加载完成", e.Url);
        }
        #endregion
    }
}
