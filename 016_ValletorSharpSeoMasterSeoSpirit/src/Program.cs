using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.Core;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;
using Valletor.ValmeTro.Online;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public static class Program
    {
        public static MainForm MainForm { get; set; }

        public static NetTime NetTime
        {
            get { return RemoteProxy.NetTime; }
        }

        /// <summary>
        /// Started by Update.exe with update:false it goes straight on; otherwise, when a newer
        /// version waits at the version address of the settings, it hands over to Update.exe and ends.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string dataDir = Path.Combine(Application.StartupPath, "Data");
            PropertyService.InitializeService(Path.Combine(Application.StartupPath, "Config"), dataDir, "SeoSpirit");
            // Update.exe (beside this program) keeps the installed version in the Data folder above its own folder.
            string updateDataDir = Path.Combine(new FileInfo(Application.StartupPath).Directory.FullName, "Data");
            if (Array.IndexOf(args, "update:false") < 0 && Settings.Default.UpgradeUrl != ""
                && UpgradeService.NeedUpgrade(updateDataDir, Settings.Default.UpgradeUrl))
            {
                Process.Start(Path.Combine(Application.StartupPath, "Update.exe"), "\"" + Application.ExecutablePath + "\" \"" + Settings.Default.UpgradeUrl + "\"");
                return;
            }
            if (DbUpgradeForm.NeedUpgrade())
            {
                new DbUpgradeForm().ShowDialog();
            }
            RemoteProxy.Connect();
            MainForm = new MainForm();
            Application.Run(MainForm);
        }
    }
}
