using System;
using System.IO;
using System.Windows.Forms;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// The Baidu cookie kept in a file beside the program, with a version number so a stale
    /// writer does not overwrite a newer cookie.
    /// </summary>
    public static class CookieManager
    {
        private const string FileName = "baidu.cookie";

        public static string GetBaiduCookieValue(out uint version)
        {
            version = 0;
            string path = Path.Combine(Application.StartupPath, FileName);
            if (!File.Exists(path))
            {
                return "";
            }
            string[] lines = File.ReadAllLines(path);
            if (lines.Length < 2 || !uint.TryParse(lines[0], out version))
            {
                return "";
            }
            return lines[1];
        }

        public static bool UpdateBaiduCookieValue(string cookie, uint version, string dir)
        {
            try
            {
                uint current;
                string path = Path.Combine(dir, FileName);
                GetBaiduCookieValue(out current);
                if (File.Exists(path) && current != version)
                {
                    return false;
                }
                File.WriteAllLines(path, new string[] { (version + 1).ToString(), cookie });
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
