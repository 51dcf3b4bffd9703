using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Message boxes of the monitor.
    /// </summary>
    public static class UtilityHelper
    {
        public static void ShowError(string message)
        {
            MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void ShowError(System.Exception ex)
        {
            ShowError(ex.Message);
        }

        public static void ShowWarning(string message)
        {
            MessageBox.Show(message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static bool Confirm(string message)
        {
            return MessageBox.Show(message, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Lists the domain manager's groups in the box.
        /// </summary>
        public static void FillDomainGroupCombox(ComboBox cb)
        {
            cb.Items.Clear();
            foreach (DomainGroup group in DomainManager.Instance.Groups)
            {
                cb.Items.Add(group);
            }
        }

    }

    public static class Utility
    {
        /// <summary>
        /// s without the prefix it begins with.
        /// </summary>
        public static string RemoveLeft(string prefix, string s)
        {
            return s.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase) ? s.Substring(prefix.Length) : s;
        }
    }

    public static class UtilHelper
    {
        /// <summary>
        /// Drops the numeric character references (&amp;#...;) an XML parser refuses.
        /// </summary>
        public static string DelSharpPhraseForXml(string xml)
        {
            return Regex.Replace(xml, "&#(x[0-9a-fA-F]+|[0-9]+);", m => IsXmlChar(m.Value) ? m.Value : "");
        }

        private static bool IsXmlChar(string reference)
        {
            string n = reference.Substring(2, reference.Length - 3);
            int c = n.StartsWith("x") ? System.Convert.ToInt32(n.Substring(1), 16) : int.Parse(n);
            return c == 9 || c == 10 || c == 13 || c >= 32;
        }
    }
}
