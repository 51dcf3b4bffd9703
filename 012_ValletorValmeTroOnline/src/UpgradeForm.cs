/*
 * Checks a remote text endpoint for a newer version number and, if the user agrees, shows a small
 * modal window that downloads a zip archive, extracts it into the data directory's parent and
 * records the new version. UpgradeService.Upgrade compares the integer in
 * dataDir\startpage\version.txt with the first field of the remote "version|downloadUrl" response,
 * then opens UpgradeForm, whose timer calls UpgradeNewVersion. HttpService reads text and files
 * over HTTP, and ZipService extracts the archive with SharpZipLib. The version file is the only
 * state kept between runs, and a failed read on either side counts as version 0.
 */
using System;

using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using ICSharpCode.SharpZipLib.Zip;
 
namespace Valletor.ValmeTro.Online
{
    public partial class UpgradeForm : Form
    {
        private String dataDir;
        private String upgradeUrl;
        /// <summary>
        /// Private, so the form is only built through the static Upgrade, which shows it modally;
        /// starting the timer here means the first tick, one Interval (1000 ms in the designer)
        /// later, runs the upgrade after the dialog is on screen.
        /// </summary>
        private UpgradeForm(String dataDir, String upgradeUrl)
        {
            this.dataDir = dataDir;
            this.upgradeUrl = upgradeUrl;
            InitializeComponent();
            timer1.Start();
        }
                                                                                                                                        
        public static void Upgrade(String dataDir, string upgradeUrl)
        {
            UpgradeForm uf = new UpgradeForm(dataDir, upgradeUrl);
            uf.ShowDialog();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first keeps this handler from firing again, so each form attempts
            // the upgrade only once before closing itself.
            timer1.Stop();
            if (!UpgradeService.UpgradeNewVersion(dataDir, upgradeUrl))
            {
                MessageBox.Show("升级失败！");
            }else
            {
                MessageBox.Show("升级成功");
            }
            Close();
        }
    }

    public class HttpService {
        /// <summary>
        /// Sends its own request, separate from the one that reads the body, and scans at most the
        /// first 50 lines, decoded with the system default encoding, for "charset=" followed by
        /// word characters or hyphens; a line holding content="text/html; charset=utf-8" yields
        /// "utf-8". With no match or an empty response it returns gb2312.
        /// </summary>
        public static string GetPageEncoding(string url) {
            Uri webaddress = new Uri(url);
            WebRequest request = WebRequest.Create(webaddress);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream responseStream = response.GetResponseStream();
            Encoding ecod1 = Encoding.Default;
            StreamReader reader = new StreamReader(responseStream, ecod1);

            string s = reader.ReadLine();
            Regex r = new Regex("charset=([\\w-]*)\\.*");
            try
            {
                int row = 0;
                // The post-increment lets rows 0 to 49 through, so exactly 50 lines are checked,
                // counting the one already read.
                while (s != null && row++ < 50)
                {
                    Match m = r.Match(s);
                    if (m.Success)
                    {
                        return m.Groups[1].ToString();
                    }
                    s = reader.ReadLine();
                }
            }
            finally
            {
                reader.Close();
            }
            return "gb2312";
        }

        /// <summary>
        /// With a null encoding the URL is requested twice, once to sniff the charset and once here
        /// for the body, which is read in 256-character chunks until Read returns 0.
        /// </summary>
        public static String GetHtml(String url, String encoding, String cookie)
        {
            if (encoding == null)
            {
                encoding = GetPageEncoding(url);
            }
            Uri webaddress = new Uri(url);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(webaddress);
            request.Headers.Add("cookie", cookie);
            StringBuilder sb = new StringBuilder();
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream responseStream = response.GetResponseStream();
            Encoding ecod1 = Encoding.Default;
            if (encoding != null)
            {
                ecod1 = Encoding.GetEncoding(encoding);
            }

            StreamReader reader = new StreamReader(responseStream, ecod1);

            char[] read = new char[256];
            int count = reader.Read(read, 0, 256);
            while (count > 0)
            {
                string str = new String(read, 0, count);
                sb.Append(str);
                count = reader.Read(read, 0, 256);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Copies the response body to LocalPath in 4 KB chunks, creating or truncating the file.
        /// Any exception, from the URL, the HTTP request or the file, is turned into false, and the
        /// finally block closes whichever of the three streams was opened.
        /// </summary>
        public static bool DownloadFile(string url, string LocalPath)
        {
            Stream st = null;
            FileStream fs = null;
            HttpWebResponse response=null;
            try
            {
                Uri webaddress = new Uri(url);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(webaddress);
                response = (HttpWebResponse)request.GetResponse();
                st = response.GetResponseStream();
                fs = new FileStream(LocalPath, FileMode.Create, FileAccess.Write);
                byte[] buffer = new byte[1024*4];
                int copyByte = st.Read(buffer, 0, buffer.Length);
                while (copyByte > 0)
                {
                    fs.Write(buffer, 0, copyByte);
                    copyByte =  st.Read(buffer, 0, buffer.Length);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (st != null)
                {
                    st.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }

        }

        public static String GetHtml(String url, String encoding)
        {
            return GetHtml(url, encoding, null);
        }

        public static String GetHtml(String url)
        {
            return GetHtml(url, null, null);
        }
    }

    public class ZipService
    {
        /// <summary>
        /// Target paths are built by plain concatenation of dirname and the entry name, so dirname
        /// is expected to end with a separator, as the caller in UpgradeService provides.
        /// </summary>
        public static void UnZip(String zipfile, String dirname)
        {
            ZipInputStream s = new ZipInputStream(File.OpenRead(zipfile));
            string baseDir = Path.GetFullPath(dirname);
            // The trailing separator keeps the prefix check below from matching a sibling folder;
            // without it "C:\app" would also match "C:\app2\x".
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            ZipEntry entry;
            while ((entry = s.GetNextEntry()) != null)
            {
                string directoryName = Path.GetDirectoryName(dirname);
                string fileName = Path.GetFileName(entry.Name);
                Directory.CreateDirectory(directoryName);
                //生成解压目录
                if (fileName != String.Empty)
                {
                    // Entries with a compressed size of 0 are not written, so empty files in the
                    // archive are not created; directory entries are already skipped by the empty
                    // file name.
                    if (entry.CompressedSize != 0)
                    {
                        string targetPath = Path.GetFullPath(dirname + entry.Name);
                        // With dirname "C:\app\", entry "a/b.txt" resolves to "C:\app\a\b.txt" and
                        // is written, while "../b.txt" resolves to "C:\b.txt" and is skipped.
                        if (!targetPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        directoryName=Path.GetDirectoryName(targetPath);
                        Directory.CreateDirectory(directoryName);
                        FileStream streamWriter = File.Create(targetPath);
                        int size = 2048;
                        byte[] data = new byte[2048];
                        // Read on the zip stream returns only the current entry's data and yields
                        // 0 at its end.
                        while (true)
                        {
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        streamWriter.Close();
                    }
                }
            }
            s.Close();
        } 
    }

    public class UpgradeService
    {
        /// <summary>
        /// Refreshes localpath at most once per calendar day: a file last written today gives a
        /// date difference of 0 days and returns early. Network or write errors are ignored,
        /// leaving the old file.
        /// </summary>
        public static void UpdateStartPage(String localpath,String remotepath,String encoding)
        {
            FileInfo f = new FileInfo(localpath);
            if ( File.Exists(localpath) && ( System.DateTime.Today.Date-f.LastWriteTime.Date ).Days<1)
            { 
                return;
            }
            try
            {
                String s = HttpService.GetHtml(remotepath, encoding);
                File.WriteAllText(localpath, s);
            }
            catch{ } 
        }
        /// <summary>
        /// A missing file, an unreadable file or non-integer text all give 0, so any positive
        /// remote version compares as newer.
        /// </summary>
        public static int GetCurrentVersion(String dataDir)
        {
            String dataFilepath = dataDir + "\\startpage\\version.txt";
            if (!File.Exists(dataFilepath))
            {
                return 0;
            }
             
            try
            {
                String s = File.ReadAllText(dataFilepath);
                return int.Parse(s);
            }
            catch
            {
                return 0;
            }
        }
        public static void WriteVersion(String version, String dataDir)
        {
            String dataFilepath = dataDir + "\\startpage\\version.txt";
            File.WriteAllText(dataFilepath, version);
        }
        /// <summary>
        /// Reads the integer before the first "|" of the UTF-8 response, e.g. "12|&lt;download
        /// url&gt;" gives 12. Any failure gives 0, which never exceeds the local version, so an
        /// unreachable server means no upgrade is offered.
        /// </summary>
        public static int GetRecentVersion(String httpUrlVersion)
        {

            try
            {
                String s = HttpService.GetHtml(httpUrlVersion, "UTF-8");
                String[] array = s.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                return int.Parse(array[0]);
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Order matters: download to dataDir\plugins\&lt;version&gt;\data.stp, extract, delete the
        /// whole plugins folder including the downloaded archive, and only then write the version,
        /// so a failure earlier keeps the old number and the upgrade is offered again. A response
        /// without a second field throws on array[1] and returns false.
        /// </summary>
        public static bool UpgradeNewVersion(String dataDir, String httpUrlVersion)
        {
            try
            {
                String s = HttpService.GetHtml(httpUrlVersion, "UTF-8");
                String[] array = s.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                String newVersion = array[0];
                String downloadPath = array[1];
                String appDir = dataDir + "\\plugins\\" + newVersion + "\\";
                if (!Directory.Exists(appDir))
                {
                    Directory.CreateDirectory(appDir);
                }
                String localPath = appDir+"data.stp";
                if (!HttpService.DownloadFile(downloadPath, localPath))
                {
                    return false;
                }
                DirectoryInfo myDir = new DirectoryInfo(dataDir);
                // For dataDir "D:\tool\data" the archive is extracted into "D:\tool\".
                String parentOfDataDir = myDir.Parent.FullName + "\\";
                ZipService.UnZip(localPath, parentOfDataDir);
                Directory.Delete(dataDir + "\\plugins\\",true);
                //更新版本号
                WriteVersion(newVersion, dataDir);

                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Prompts only when the remote version is strictly greater; choosing Cancel leaves
        /// everything unchanged.
        /// </summary>
        public static void Upgrade(String dataDir, String upgradeurl)
        {
            int currentVersion = GetCurrentVersion(dataDir);
            int recentVersion = GetRecentVersion(upgradeurl);
            if (currentVersion < recentVersion)
            {
                if( MessageBox.Show("当前版本["+currentVersion+"]，发现更新的版本["+recentVersion+"]，点击[确认]进行更新？", "提示", MessageBoxButtons.OKCancel )== DialogResult.OK)
                {
                UpgradeForm.Upgrade(dataDir, upgradeurl);
                }
                

            }
        }
        /// <summary>
        /// Same comparison as Upgrade without any prompt; each call contacts the server again.
        /// </summary>
        public static bool NeedUpgrade(String dataDir, String httpUrlVersion)
        {
            if (GetCurrentVersion(dataDir) < GetRecentVersion(httpUrlVersion))
            {
                return true;
            }
            return false;
        }
    }
}
