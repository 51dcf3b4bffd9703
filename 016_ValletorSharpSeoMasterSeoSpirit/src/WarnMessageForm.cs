/*
 * Shows site-tamper alerts as list rows, and lets the user ignore, delete or restore each one.
 * Each row's Tag holds its TamperproofMessage. Every action handler reads the message from the
 * first selected row and records the choice through DatabaseMaintenance.DealTamperproofMsg; the
 * restore handlers first call FormSeoSpirit.HackRestore. A grey row counts as handled, and
 * ShowTitle uses that to decide whether the window still needs attention. While alerts are open, a
 * timer cycles markers through the title bar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using Valletor.ValmeTro;
using Valletor.SharpSeoMaster.Common;
using Valletor.SharpSeoMaster.Core;
using System.Runtime.InteropServices;
using Valletor.SharpSeoMaster.SeoSpirit.Tamperproof;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class WarnMessageForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Static P/Invoke into user32; it overloads the parameterless instance FlashWindow by its
        /// argument list, so the two calls resolve by arity.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

        /// <summary>
        /// Position 0–5 in the title marker cycle, advanced by timerTitle_Tick and reset by
        /// StartLoopTitle; ShowTitle also returns early while it is 0.
        /// </summary>
        private int titleloop;
        /// <summary>
        /// Overwritten with Global.AppTitle on every tick before a marker is appended.
        /// </summary>
        private string TitleFormat;
        /// <summary>
        /// Owns the context menu and the title timer, so disposing it disposes both.
        /// </summary>
        private IContainer components;
        private ButtonWithStyle btnCanel;
        private ButtonWithStyle btnOK;
        private ListView lvMessage;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem miFull;
        private ToolStripMenuItem 打开网页ToolStripMenuItem;
        private Label label1;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miHead;
        private ToolStripMenuItem miOutlink;
        private ToolStripMenuItem miIframe;
        private ToolStripMenuItem miScript;
        private ToolStripMenuItem miObject;
        private Timer timerTitle;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem miRefresh;
        private ToolStripMenuItem miWatchpointSetup;
        private ToolStripMenuItem miReCheck;

        public WarnMessageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The address of the page that changed (else of the site) of the selected message, opened
        /// by the main window after OK.
        /// </summary>
        public string WarnUrl
        {
            get
            {
                // The list is single-select, so at most one row is considered; a row whose Tag is
                // not a TamperproofMessage yields null.
                TamperproofMessage msg = lvMessage.SelectedItems.Count == 0 ? null : lvMessage.SelectedItems[0].Tag as TamperproofMessage;
                return msg == null ? null : msg.Url ?? "http://" + msg.SiteName;
            }
        }

     

        public void FlashWindow()
        {
            // The window is restored from minimized first so the flash is shown on a visible
            // window.
            if (this.WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            FlashWindow(Handle, false);
        }

        public void AddMessage(TamperproofMessage msg)
        {

            // Five texts: site, measure type name, result, the "修改为：" change text, and the check
            // time.
            string[] items = new string[5];
            items[0] = msg.SiteName;
            items[1] = ((TamperproofMessage.EMeasureType)msg.MeasureType).ToStr();
            items[2] = Convert.ToString(msg.MeasureResult);
            items[3] = "修改为：" + msg.MeasureInfo;

            // Each part is padded to two digits, e.g. month 3, day 5, 9:07 becomes "03-05 09:07".
            items[4] = string.Format("{0:d2}-{1:d2} {2:d2}:{3:d2}",
                msg.CheckDate.Month, msg.CheckDate.Day
                , msg.CheckDate.Hour, msg.CheckDate.Minute
                );

            ListViewItem item = new ListViewItem(items);
            // The message is kept in Tag so the handlers can read it back from the selected row.
            item.Tag = msg;
            // Index into the shared small image list assigned to lvMessage in InitializeComponent.
            item.ImageIndex = 10;
            lvMessage.Items.Add(item);
            // The bulk reset item is offered only while rows exist; ClearMessage hides it again.
            miRefresh.Visible = true;
        }

        public void ClearMessage()
        {
            miRefresh.Visible = false;
            lvMessage.Items.Clear();
        }

        public void ShowTitle()
        {
            // On a fresh form titleloop is 0, so the call does nothing until the title cycle has
            // advanced.
            if (titleloop == 0)
                return;
            // The timer stops before the rows are scanned; it restarts only when StartLoopTitle
            // runs in the alert branch.
            timerTitle.Stop();
            bool showflash = false;
            foreach (ListViewItem item in lvMessage.Items)
            {
                // A handled row is greyed; any other row makes the title flash.
                if (item.ForeColor == Color.Gray)
                    continue;
                showflash = true;
                break;
            }
            if (showflash)
            {
                // Alert state: swaps in a different icon and title, flashes, and restarts the
                // marker cycle, whose ticks then replace the title with Global.AppTitle plus a
                // marker.
                this.Icon = Resources.GetIcon(301);
                this.Text = "超级伪原创--收录监控提醒（发生监控异常！）";
                FlashWindow();
                StartLoopTitle();
            }
            else
            {
                this.Icon = Resources.GetIcon(101);
                this.Text = "超级伪原创--收录监控提醒";
            }
        }

        //忽略
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Ignoring marks the row grey and records "忽略"; the row stays in the list.
            if (this.lvMessage.SelectedItems.Count==0)
            {
                MessageBoxEx.ShowMessage("请选择一条信息");
                return ;
            }
            foreach (ListViewItem item in this.lvMessage.SelectedItems)
            {
                TamperproofMessage record = (item.Tag as TamperproofMessage);
                DatabaseMaintenance db = new DatabaseMaintenance();
                // Rows matching this tag text are passed over without any change being recorded.
                if (item.Tag.ToString() == "被关键词盗链")//此项无法重设
                {
                    continue;
                }
                else if (record.MeasureType == (int)TamperproofMessage.EMeasureType.OutputLinkCount)
                {

                    // With MultiSelect off, SelectedItems[0] is the same row as item;
                    // OutputLinkCount and other measure types take the same steps here.
                    lvMessage.SelectedItems[0].ForeColor = Color.Gray;
                    db.DealTamperproofMsg(record.SiteName, Convert.ToInt32(record.MeasureType), "忽略", record.MeasureInfo);
                }
                else
                {
                    lvMessage.SelectedItems[0].ForeColor = Color.Gray;
                    db.DealTamperproofMsg(record.SiteName, Convert.ToInt32(record.MeasureType), "忽略", record.MeasureInfo);
                }
                MessageBoxEx.ShowMessage("已更改为忽略，如在程序中修改监控信息，只有下次检测的时候才会忽略！");
            }
        }

        //删除
        private void btnCanel_Click(object sender, EventArgs e)
        {
            // Deleting removes the row and records "删除".
            if (this.lvMessage.SelectedItems.Count == 0)
            {
                MessageBoxEx.ShowMessage("请选择一条信息");
                return;
            }
            foreach (ListViewItem item in this.lvMessage.SelectedItems)
            {
                // The message is read from Tag before the row is removed, so the database call
                // still has its data.
                TamperproofMessage record = (item.Tag as TamperproofMessage);
                DatabaseMaintenance db = new DatabaseMaintenance();
                if (item.Tag.ToString() == "被关键词盗链")//此项无法重设
                {
                    continue;
                }
                else if (record.MeasureType == (int)TamperproofMessage.EMeasureType.OutputLinkCount)
                {

                    lvMessage.SelectedItems[0].Remove();
                    db.DealTamperproofMsg(record.SiteName, Convert.ToInt32(record.MeasureType), "删除", record.MeasureInfo);
                }
                else
                {
                    lvMessage.SelectedItems[0].Remove();
                    db.DealTamperproofMsg(record.SiteName, Convert.ToInt32(record.MeasureType), "删除", record.MeasureInfo);
                }
                MessageBoxEx.ShowMessage("已删除该信息，若再次检测到此异常不再警示！");
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // With no selection the menu opens with the visibility left from the previous opening.
            if (lvMessage.SelectedItems.Count == 0)
                return;
            // Visibility is reset to the default first, with full restore shown and per-type items
            // hidden, so a previous selection does not leak into this one.
            this.miFull.Visible = true;
            this.miScript.Visible = false;
            this.miObject.Visible = false;
            this.miHead.Visible = false;
            this.miIframe.Visible = false;
            this.miOutlink.Visible = false;
            this.toolStripMenuItem1.Visible = false;
            TamperproofMessage result = this.lvMessage.SelectedItems[0].Tag as TamperproofMessage;
            if (result == null)
                return;
            // A matching measure type replaces the full restore with its own "previous value" item
            // plus separator; types not listed keep full restore.
            switch (result.MeasureType)
            {
                case (int)TamperproofMessage.EMeasureType.HtmlHostScriptNumber:
                    miFull.Visible = false;
                    this.miScript.Visible = true;
                    this.toolStripMenuItem1.Visible = true;
                    break;
                case (int)TamperproofMessage.EMeasureType.ObjectNumber:
                    miFull.Visible = false; this.miObject.Visible = true;
                    this.toolStripMenuItem1.Visible = true;
                    break;
                case (int)TamperproofMessage.EMeasureType.IframeNumber:
                    miFull.Visible = false;
                    this.miIframe.Visible = true;
                    this.toolStripMenuItem1.Visible = true;
                    break;
                // Page length and index content hide full restore and show no replacement; miHead
                // is already hidden by the reset above.
                case (int)TamperproofMessage.EMeasureType.PageLength:
                case (int)TamperproofMessage.EMeasureType.IndexContent:
                    miFull.Visible = false;
                    this.miHead.Visible = false;
                    break;
                case (int)TamperproofMessage.EMeasureType.OutputLinkCount:
                    miFull.Visible = false;
                    this.miOutlink.Visible = true;
                    this.toolStripMenuItem1.Visible = true;
                    break;
            }
        }

        private void miFull_Click(object sender, EventArgs e)
        {
            if (lvMessage.SelectedItems.Count == 0)
                return;
            TamperproofMessage msg = this.lvMessage.SelectedItems[0].Tag as TamperproofMessage;
            if (msg == null)
                return;
            // Restores the whole site, with no item kind or value given.
            FormSeoSpirit.HackRestore(msg.SiteName);

            lvMessage.SelectedItems[0].ForeColor = Color.Gray;
            DatabaseMaintenance db = new DatabaseMaintenance();
            db.DealTamperproofMsg(msg.SiteName, Convert.ToInt32(msg.MeasureType), "完全恢复", msg.MeasureInfo);
            MessageBoxEx.ShowMessage("已经成功完全恢复，如果再次出现该情况会继续报警！");
        }

        private void miHead_Click(object sender, EventArgs e)
        {
            if (lvMessage.SelectedItems.Count == 0)
                return;
            TamperproofMessage msg = this.lvMessage.SelectedItems[0].Tag as TamperproofMessage;
            if (msg == null)
                return;
            // Restores page content to the message's MeasureInfo, then records the change as "修改为"
            // plus that value.
            FormSeoSpirit.HackRestore(msg.SiteName, HackItems.PageContent, msg.MeasureInfo);

            lvMessage.SelectedItems[0].ForeColor = Color.Gray;
            DatabaseMaintenance db = new DatabaseMaintenance();
            db.DealTamperproofMsg(msg.SiteName, Convert.ToInt32(msg.MeasureType), "修改为" + msg.MeasureInfo, msg.MeasureInfo);
            MessageBoxEx.ShowMessage("已经成功恢复成【" + msg.MeasureInfo + "】！");
        }

        private void miOutlink_Click(object sender, EventArgs e)
        {
            if (lvMessage.SelectedItems.Count == 0)
                return;
            TamperproofMessage msg = this.lvMessage.SelectedItems[0].Tag as TamperproofMessage;
            if (msg == null)
                return;

            // The row is greyed before the tag check, so it turns grey in both branches.
            lvMessage.SelectedItems[0].ForeColor = Color.Gray;

            // No HackRestore call is made for outbound links; only the database record changes.
            DatabaseMaintenance db = new DatabaseMaintenance();
            
         
            if (this.lvMessage.SelectedItems[0].Tag.ToString() == "被关键词盗链")//此项无法重设
            {
                MessageBoxEx.ShowMessage("此项无法重设！（用户不可手动修改）");
            }
            else
            {
                db.DealTamperproofMsg(msg.SiteName, Convert.ToInt32(msg.MeasureType), "修改为" + msg.MeasureInfo, msg.MeasureInfo);
                MessageBoxEx.ShowMessage("已经重设为" + msg.MeasureInfo + "个出站链接！");
            }
        }

        private void miIframe_Click(object sender, EventArgs e)
        {
            if (lvMessage.SelectedItems.Count == 0)
                return;
            TamperproofMessage msg = this.lvMessage.SelectedItems[0].Tag as TamperproofMessage;
            if (msg == null)
                return;

            lvMessage.SelectedItems[0].ForeColor = Color.Gray;
            // Restores iframes to the recorded MeasureInfo value; the next two handlers do the
            // same for scripts and objects.
            FormSeoSpirit.HackRestore(msg.SiteName, HackItems.Iframe, msg.MeasureInfo);
            DatabaseMaintenance db = new DatabaseMaintenance();
            db.DealTamperproofMsg(msg.SiteName, Convert.ToInt32(msg.MeasureType), "修改为" + msg.MeasureInfo, msg.MeasureInfo);
            MessageBoxEx.ShowMessage("已经成功恢复成【" + msg.MeasureInfo + "】！");
        }

        private void miScript_Click(object sender, EventArgs e)
        {
            if (lvMessage.SelectedItems.Count == 0)
                return;
            TamperproofMessage msg = this.lvMessage.SelectedItems[0].Tag as TamperproofMessage;
            if (msg == null)
                return;

            lvMessage.SelectedItems[0].ForeColor = Color.Gray;
            FormSeoSpirit.HackRestore(msg.SiteName, HackItems.Script, msg.MeasureInfo);
            DatabaseMaintenance db = new DatabaseMaintenance();
            db.DealTamperproofMsg(msg.SiteName, Convert.ToInt32(msg.MeasureType), "修改为" + msg.MeasureInfo, msg.MeasureInfo);
            MessageBoxEx.ShowMessage("已经成功恢复成【" + msg.MeasureInfo + "】！");
        }
       
        private void miObject_Click(object sender, EventArgs e)
        {
            if (lvMessage.SelectedItems.Count == 0)
                return;
            TamperproofMessage msg = this.lvMessage.SelectedItems[0].Tag as TamperproofMessage;
            if (msg == null)
                return;

            lvMessage.SelectedItems[0].ForeColor = Color.Gray;
            FormSeoSpirit.HackRestore(msg.SiteName, HackItems.Object, msg.MeasureInfo);
            DatabaseMaintenance db = new DatabaseMaintenance();
            db.DealTamperproofMsg(msg.SiteName, Convert.ToInt32(msg.MeasureType), "修改为" + msg.MeasureInfo, msg.MeasureInfo);
            MessageBoxEx.ShowMessage("已经成功恢复成【" + msg.MeasureInfo + "】！");
        }

        private void 打开网页ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvMessage.SelectedItems.Count == 0)
                return;
            TamperproofMessage msg = this.lvMessage.SelectedItems[0].Tag as TamperproofMessage;
            if (msg == null)
                return;
            // Opens the site through SharpShooterSite by its SiteName, not by WarnUrl.
            Common.SharpShooter.SharpShooterSite ss = new Common.SharpShooter.SharpShooterSite();
            ss.SiteName = msg.SiteName;
            ss.ShowBrower();
        }

        private void timerTitle_Tick(object sender, EventArgs e)
        {
            TitleFormat = Global.AppTitle;
            // From the first tick on, the timer runs every 500 ms.
            timerTitle.Interval = 500;
            // Markers rise and fall across six steps: blank, *, ●, ★, ●, *.
            switch (titleloop)
            {
                case 0:
                    this.Text = TitleFormat + "  ";
                    break;
                case 1:
                    this.Text = TitleFormat + " *";
                    break;
                case 2:
                    this.Text = TitleFormat + " ● ";
                    break;
                case 3:
                    this.Text = TitleFormat + " ★ ";
                    break;
                case 4:
                    this.Text = TitleFormat + " ● ";
                    break;
                case 5:
                    this.Text = TitleFormat + " *";
                    break;
                    
                default:
                    break;
            }
            // The modulo wraps the cycle, e.g. after step 5 titleloop becomes 6 % 6 = 0.
            titleloop++;
            titleloop %= 6;
        }

        public void StartLoopTitle()
        {
            // Resetting to 0 and restarting the timer starts the cycle from the blank marker.
            titleloop = 0;
            timerTitle.Stop();
            timerTitle.Start();
        }

        private void WarnMessageForm_Activated(object sender, EventArgs e)
        {
            // The alert title state is re-evaluated each time the window gains focus.
            ShowTitle();
        }

        /// <summary>
        /// A user close of a window not shown by ShowDialog only hides it, keeping its alerts; other
        /// close reasons such as shutdown let it close. Shown by ShowDialog it closes, undisposed with
        /// its alerts, as under Mono a dialog that is only hidden leaves the other windows disabled.
        /// </summary>
        private void WarnMessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Modal is true only when shown by ShowDialog.
            if (e.CloseReason == CloseReason.UserClosing && !Modal)
            {
                e.Cancel = true;
                Visible = false;
            }
        }
        //自动重设
        private void miRefresh_Click(object sender, EventArgs e)
        {
            // After confirmation every row is reset, whether selected or greyed or not.
            if (MessageBox.Show("您确定要重设吗？", "操作提醒", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
               
                foreach (ListViewItem item in lvMessage.Items)
                {
                    TamperproofMessage record = (item.Tag as TamperproofMessage);
                    DatabaseMaintenance db = new DatabaseMaintenance();
                    // Each row is recorded as set to its MeasureInfo, and its meter alarm is
                    // cleared for its MeterType.
                    db.DealTamperproofMsg(record.SiteName,Convert.ToInt32(record.MeasureType), "修改为" + record.MeasureInfo, record.MeasureInfo );
                    db.SetMeterResultAlarm(false, record.SiteName, record.MeterType);
                  
                }
                // Clearing also hides miRefresh again.
                ClearMessage();
                MessageBoxEx.ShowMessage("全部已恢复！", "恢复成功！");
            }
        }

        private void miWatchpointSetup_Click(object sender, EventArgs e)
        {
            // Each click opens a new modeless setup window.
            FormWatchpointSetup form = new FormWatchpointSetup();
            form.Show();
        }

        private void miReCheck_Click(object sender, EventArgs e)
        {
            // The stored tamperproof data is wiped before the collection pass starts, so the check
            // starts from empty data.
            if (MessageBox.Show("将清空缓存数据重新监控一遍？", "操作提醒", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
              
                DatabaseMaintenance db = new DatabaseMaintenance();
                db.CleanTamperproofData();
                CollectForm.CollectOnce();
            }
        }

        /// <summary>
        /// Disposes the components container, with the timer and menu it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base class cleanup runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four-column, single-select detail list with its context menu, the ignore and
        /// delete buttons, and the title timer; the timer and menu are created with the components
        /// container, which owns them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.lvMessage = new System.Windows.Forms.ListView();
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.miFull = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miHead = new System.Windows.Forms.ToolStripMenuItem();
            this.miOutlink = new System.Windows.Forms.ToolStripMenuItem();
            this.miIframe = new System.Windows.Forms.ToolStripMenuItem();
            this.miScript = new System.Windows.Forms.ToolStripMenuItem();
            this.miObject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.打开网页ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.timerTitle = new System.Windows.Forms.Timer(this.components);
            this.miWatchpointSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.miReCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(500, 333);
            this.btnOK.Name = "btnOK";
            this.btnOK.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.Highlight;
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "忽略";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCanel
            // 
            this.btnCanel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCanel.Location = new System.Drawing.Point(426, 333);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.TabIndex = 10;
            this.btnCanel.Text = "删除";
            this.btnCanel.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.Highlight;
            this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // lvMessage
            // 
            this.lvMessage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.lvMessage.ContextMenuStrip = this.contextMenuStrip1;
            this.lvMessage.FullRowSelect = true;
            this.lvMessage.GridLines = true;
            this.lvMessage.HideSelection = false;
            this.lvMessage.Location = new System.Drawing.Point(12, 32);
            this.lvMessage.MultiSelect = false;
            this.lvMessage.Name = "lvMessage";
            this.lvMessage.Size = new System.Drawing.Size(560, 281);
            this.lvMessage.SmallImageList = Resources.IMAGES.Instance.SmallList;
            this.lvMessage.TabIndex = 11;
            this.lvMessage.UseCompatibleStateImageBehavior = false;
            this.lvMessage.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "网站";
            this.columnHeader2.Width = 114;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "检测项";
            this.columnHeader3.Width = 72;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "结果";
            this.columnHeader4.Width = 182;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "时间";
            this.columnHeader5.Width = 110;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRefresh,
            this.miFull,
            this.toolStripMenuItem1,
            this.miHead,
            this.miOutlink,
            this.miIframe,
            this.miScript,
            this.miObject,
            this.toolStripMenuItem2,
            this.打开网页ToolStripMenuItem,
            this.miWatchpointSetup,
            this.miReCheck});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(171, 252);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miRefresh
            // 
            this.miRefresh.Name = "miRefresh";
            this.miRefresh.Size = new System.Drawing.Size(170, 22);
            this.miRefresh.Text = "自动重设";
            this.miRefresh.Click += new System.EventHandler(this.miRefresh_Click);
            // 
            // miFull
            // 
            this.miFull.Name = "miFull";
            this.miFull.Size = new System.Drawing.Size(170, 22);
            this.miFull.Text = "全部恢复";
            this.miFull.Click += new System.EventHandler(this.miFull_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(167, 6);
            // 
            // miHead
            // 
            this.miHead.Name = "miHead";
            this.miHead.Size = new System.Drawing.Size(170, 22);
            this.miHead.Text = "修改为上一个";
            this.miHead.Click += new System.EventHandler(this.miHead_Click);
            // 
            // miOutlink
            // 
            this.miOutlink.Name = "miOutlink";
            this.miOutlink.Size = new System.Drawing.Size(170, 22);
            this.miOutlink.Text = "修改为上一个";
            this.miOutlink.Click += new System.EventHandler(this.miOutlink_Click);
            // 
            // miIframe
            // 
            this.miIframe.Name = "miIframe";
            this.miIframe.Size = new System.Drawing.Size(170, 22);
            this.miIframe.Text = "修改为上一个";
            this.miIframe.Click += new System.EventHandler(this.miIframe_Click);
            // 
            // miScript
            // 
            this.miScript.Name = "miScript";
            this.miScript.Size = new System.Drawing.Size(170, 22);
            this.miScript.Text = "修改为上一个";
            this.miScript.Click += new System.EventHandler(this.miScript_Click);
            // 
            // miObject
            // 
            this.miObject.Name = "miObject";
            this.miObject.Size = new System.Drawing.Size(170, 22);
            this.miObject.Text = "修改为上一个";
            this.miObject.Click += new System.EventHandler(this.miObject_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(167, 6);
            // 
            // 打开网页ToolStripMenuItem
            // 
            this.打开网页ToolStripMenuItem.Name = "打开网页ToolStripMenuItem";
            this.打开网页ToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.打开网页ToolStripMenuItem.Text = "打开网页";
            this.打开网页ToolStripMenuItem.Click += new System.EventHandler(this.打开网页ToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(469, 17);
            this.label1.TabIndex = 15;
            this.label1.Text = "以下网站的页面已经被修改，你可以忽略，等待下次监测（或删除），也可以恢复到上一个版本。";
            // 
            // timerTitle
            // 
            this.timerTitle.Tick += new System.EventHandler(this.timerTitle_Tick);
            // 
            // miWatchpointSetup
            // 
            this.miWatchpointSetup.Name = "miWatchpointSetup";
            this.miWatchpointSetup.Size = new System.Drawing.Size(170, 22);
            this.miWatchpointSetup.Text = "计量异动设置";
            this.miWatchpointSetup.Click += new System.EventHandler(this.miWatchpointSetup_Click);
            // 
            // miReCheck
            // 
            this.miReCheck.Name = "miReCheck";
            this.miReCheck.Size = new System.Drawing.Size(170, 22);
            this.miReCheck.Text = "重新监测一次";
            this.miReCheck.Click += new System.EventHandler(this.miReCheck_Click);
            // 
            // WarnMessageForm
            // 
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvMessage);
            this.Controls.Add(this.btnCanel);
            this.Controls.Add(this.btnOK);
            this.Icon = Resources.GetIcon(101);
            this.Name = "WarnMessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "收录监控提醒";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WarnMessageForm_FormClosing);
            this.Activated += new System.EventHandler(this.WarnMessageForm_Activated);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
