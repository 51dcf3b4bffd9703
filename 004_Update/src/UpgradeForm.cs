/*
 * Shows a modal progress dialog that runs Updater.UpgradeNewVersion on a background thread while a
 * timer animates the bar. The first timer tick starts the thread. The thread hands its result back
 * to the UI thread with BeginInvoke, which sets Finished and closes the form. Until Finished is
 * set, FormClosing cancels every close, so the dialog cannot be dismissed mid-update.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Update
{
    public partial class UpgradeForm : Form
    {
        private Label lblInfo;
        private ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;
        private Button btnOK;

        /// <summary>
        /// Running keeps later ticks from starting a second worker thread; Finished is the only
        /// thing that lets the form close.
        /// </summary>
        private bool Running = false;
        private bool Finished = false;

        Updater command;
        Thread threadUpgrade;
       
        private UpgradeForm(Updater command)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            this.command = command;
            InitializeComponent();
            this.timer1.Start();
        }

        /// <summary>
        /// static方法,为外部提供显示窗口的方法
        /// </summary>
        /// <param name="command"></param>
        /// <param name="title"></param>
        public static void Upgrade(Updater command, string title)
        {
            UpgradeForm upgradeFrom = new UpgradeForm(command);
            upgradeFrom.Text = title;
            // ShowDialog blocks, so the caller (and Program's relaunch) continues only after the
            // form has closed.
            upgradeFrom.ShowDialog();
        }
   

        // 具体执行的升级代码
        private void Upgrade()
        {

            bool upgraded = command.UpgradeNewVersion();
            // The result is applied on the UI thread; Finished is set before Close so that
            // FormClosing lets the close through.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                if (upgraded == false)
                {
                    this.Finished = true;
                    this.lblInfo.Text = "更新失败！";
                    MessageBox.Show("更新失败！");
                }
                else
                {
                    this.Finished = true;
                    this.lblInfo.Text = "更新完成。";
                }

                this.Close();
            }));
        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            // On each 500 ms tick the bar climbs by one and wraps from its maximum back to 1.
            if (progressBar1.Value >= progressBar1.Maximum)
            {
                progressBar1.Value = 1;
            }
            else
            {
                progressBar1.Value += 1;
            }

            // 运行开启线程执行类方法
            if (!this.Running)
            {
                this.Running = true;
                this.threadUpgrade = new Thread(Upgrade);
                threadUpgrade.Start();

            }
            else if (this.Finished) // 线程已经停止
            {
                // Once the worker is done, the bar is shown full, the timer stops and OK becomes
                // clickable.
                progressBar1.Style = ProgressBarStyle.Blocks;
                progressBar1.Maximum = 10;
                progressBar1.Value = 10;

                btnOK.Enabled = true;
                timer1.Stop();
            }
        }

        private void UpgradeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Finished == false)
            {
                e.Cancel = true;
            }
        }

    }

}
