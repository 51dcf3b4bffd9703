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
        /// <summary>
        /// The domains named in a text (one a line, or split by commas or spaces), each once.
        /// </summary>
        public static System.Collections.Generic.List<DomainInfo> GetValidDomains(string text)
        {
            System.Collections.Generic.List<DomainInfo> domains = new System.Collections.Generic.List<DomainInfo>();
            foreach (string s in text.Split(new char[] { '\r', '\n', ',', '，', ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string domain = DomainInfo.GetDomain(s.Trim()).ToLower();
                if (System.Text.RegularExpressions.Regex.IsMatch(domain, @"^([\w-]+\.)+[\w-]+$") && !domains.Exists(d => d.Domain == domain))
                {
                    DomainInfo d = new DomainInfo();
                    d.Domain = domain;
                    domains.Add(d);
                }
            }
            return domains;
        }

    }
}
