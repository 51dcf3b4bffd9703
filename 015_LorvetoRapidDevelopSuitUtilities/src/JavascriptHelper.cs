/*
 * Builds script blocks for a page: it wraps code in Script tags and produces an alert call whose
 * message is escaped for a single-quoted JavaScript string.
 */
using System;
using System.Linq;

namespace Lorveto.RapidDevelopSuit.Utilities
{
    public sealed class JavascriptHelper
    {
        public const string CR = "\r\n";

        public static string WarpScript(string script)
        {
            if (script == null)
            {
                throw new ArgumentNullException("script");
            }
            // The check lowercases first, so <SCRIPT> is caught too; an alert message containing
            // </script> is also rejected here.
            if(script.ToLower().Contains("<script>") || script.ToLower().Contains("</script>"))
            {
                throw new ArgumentException("脚本中已经包含<Script>标签");
            }
            
            return string.Format("<Script>{0}{1}</Script>{0}", CR, script);
        }

        public static string Alert(string info)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Order matters. CR-LF pairs are dropped first, then backslashes are doubled before
            // the quote and newline escapes add their own, so those added backslashes are not
            // doubled again. "It's" becomes It\'s.
            info = info.Replace(CR, "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");

            string script = string.Format("alert('{0}');{1}", info, CR);
            return WarpScript(script);
        }
    }
}
