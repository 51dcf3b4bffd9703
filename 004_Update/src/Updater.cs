/*
 * Compares a local version number stored under the data folder with the one published at a URL.
 * When the server's number is higher, it downloads, verifies and unpacks a patch. The server
 * answers with a pipe-separated line of version, package URL and MD5 hash. Upgrade reads both
 * versions and opens UpgradeForm, whose worker thread calls UpgradeNewVersion. The new version is
 * recorded only after the package matches its hash and has been unzipped.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
namespace Update
{
    public class Updater
    {

        string versionUrl;
        /// <summary>
        /// Appended directly to dataDir, so it must begin with a backslash, as
        /// \startpage\version.txt does.
        /// </summary>
        string versionFilename;
        string dataDir;

        public Updater(string versionUrl,string dataDir,string versionFile)
        {
            this.versionUrl = versionUrl;
            this.versionFilename = versionFile;
            this.dataDir = dataDir; 
        }

        public int GetCurrentVersion()
        {
            string versionPath = this.dataDir + this.versionFilename;

            // A missing file, unreadable text or a non-integer all count as version 0, so any
            // positive server version triggers an upgrade.
            if (!File.Exists(versionPath))
            {
                return 0;
            }
            else
            {
                try
                {
                    string version = File.ReadAllText(versionPath);
                    return int.Parse(version);
                }
                catch
                {
                    return 0;
                }
            }
        } 


        public void WriteVersion(string version)
        {
            string versionPath = this.dataDir + this.versionFilename;
            Directory.CreateDirectory(versionPath.Substring(0, versionPath.LastIndexOf('\\')));
            File.WriteAllText(versionPath, version);

        }

        public int GetRecentVersion()
        { 
            try
            {
                string data = HttpService.GetHtml(this.versionUrl, "UTF-8");

                // Empty pieces are dropped, so 12||u still yields 12 first; a fetch or parse
                // failure returns 0.
                string[] posArr = data.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                return int.Parse(posArr[0]);
            }
            catch
            {
                return 0;
            }
        }

        public bool UpgradeNewVersion()
        {
            try
            { 
                // The version line is fetched a second time here; for 12|u|H the package goes to
                // Data\plugins\12\data.stp, and its MD5 must equal H.
                string data = HttpService.GetHtml(this.versionUrl, "UTF-8");
                string[] posArr = data.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                string version = posArr[0];
                string url = posArr[1];
                string serverHash = posArr[2];

                string binPath = this.dataDir + "\\plugins\\" + posArr[0] + "\\";
                if(!Directory.Exists(binPath))
                {
                    Directory.CreateDirectory(binPath);
                }

                string filename = binPath + "data.stp";
                
                if (HttpService.DownloadFile(url, filename))
                {
                    string localHash = GetFileHash(filename);
                    // GetFileHash yields uppercase hex without dashes and the comparison is
                    // case-sensitive; only surrounding whitespace on the server hash is trimmed.
                    if (serverHash.Trim() != localHash)
                    {
                        return false;
                    }

                    DirectoryInfo dInfo = new DirectoryInfo(this.dataDir);
                    // The package is unpacked into the parent of the data folder, the folder that
                    // also holds bin.
                    String folderName = dInfo.Parent.FullName + "\\";

                    //唯一的可能性补丁会有权限问题！！！！！！
                    FileInfo info = new FileInfo(folderName + "\\bin\\Contoso.ValmeTro.Nface.dll");
                    // Clears a read-only flag on one bin assembly so that the unzip can overwrite
                    // it.
                    if (info.Attributes.ToString().IndexOf("ReadOnly") != -1)
                    {
                        info.Attributes = FileAttributes.Normal;
                    }  

                    //解开数据包
                    ZipService.UnZip(filename, folderName);
                }
                else
                {
                    return false;
                }

                // Written only after download, hash check and unzip all succeed, so a failed run
                // leaves the old number and is tried again next time.
                WriteVersion(posArr[0]);
                return true;
            }
            catch (Exception e)
            {
                // Exceptions, including a version line with fewer than three fields, are shown to
                // the user and reported as false.
                MessageBox.Show(e.Message);
                return false;
            }

        }

        public void Upgrade()
        {
            int currentVersion = GetCurrentVersion();
            int recentVersion = GetRecentVersion();

            // Both readers fall back to 0, so when the server cannot be read, no form opens unless
            // the local version is negative.
            if (currentVersion < recentVersion)
            {
                UpgradeForm.Upgrade(this, "超级管家版本升级 [" + currentVersion + "]->[" + recentVersion+"]");
            }
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        public void ShowMessage1(string message)
        {
            MessageBox.Show(message);
        }

        public void ShowMessage2(string message)
        {
            MessageBox.Show(message);
        }

        public void ShowMessage3(string message)
        {
            MessageBox.Show(message);
        }

        public void ShowMessage4(string message)
        {
            MessageBox.Show(message);
        }

        public void ShowMessage5(string message)
        {
            MessageBox.Show(message);
        }


        /// <summary>
        /// 以下为公开方法
        /// </summary>
        public bool NeedUpgrade(string dataDir, string httpUrlVersion)
        {
            if (GetCurrentVersion() < GetRecentVersion())
            {
                return true;
            } 
            else
            {
                return false;
            }
        }


        /// <summary >
        /// 获取文件哈希值
        /// </summary >
        /// <param name="filename"> 文件路径 </param>
        /// <returns> md5哈希值 </returns>
        public string GetFileHash(string filename)
        {
            // Opened before the try, so a missing file throws to the caller; errors while hashing
            // instead return the exception text in place of the hash.
            FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                string hash = BitConverter.ToString(retVal);
                hash = hash.Replace("-", "");
                return hash;
            }
            catch (Exception ex)
            {
                return ex.ToString() ;
            }
            finally
            {
                file.Close();
            }
        }

    }
}
