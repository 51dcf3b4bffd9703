using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Start with Windows (the user's Run key) and the file the registration notice is written to.
    /// </summary>
    public static class Util
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public static bool IsAutoRun
        {
            get { return AutoRunPath != ""; }
        }

        public static string AutoRunPath
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
                {
                    return key == null ? "" : (key.GetValue(Application.ProductName) as string ?? "");
                }
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        key.DeleteValue(Application.ProductName, false);
                    }
                    else
                    {
                        key.SetValue(Application.ProductName, value);
                    }
                }
            }
        }

        public static string GetRegKeyPath
        {
            get { return Path.Combine(Path.Combine(Application.StartupPath, "Data"), "reg.txt"); }
        }
    }
}
