/*
 * Fetches a URL over HTTP, either as decoded text or straight into a local file. The GetHtml
 * overloads all funnel into the three-argument version and pass null for the encoding or cookie
 * they lack. DownloadFile works on its own and reports failure through its return value instead of
 * throwing. Updater uses GetHtml to read the server's version line and DownloadFile to fetch the
 * patch package.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;

namespace Update
{
    /// <summary>
    /// Http访问帮助类
    /// </summary>
    public class HttpService
    {

        /// <summary>
        /// 输入url和编码,返回页面html
        /// </summary>
        /// <param name="url"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string GetHtml(string url, string encoding,string cookie)
        {
            Uri uri = new Uri(url);
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(uri);
            // The caller's cookie string is sent as-is in a Cookie header.
            request.Headers.Add("cookie", cookie);
            StringBuilder builderHtmlString = new StringBuilder();
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream resStream = response.GetResponseStream();
            // Without an encoding name, the platform default code page decodes the body; Updater
            // always passes UTF-8.
            Encoding encode = Encoding.Default;
            if (encoding != null)
            {
                encode = Encoding.GetEncoding(encoding);
            }

            StreamReader readerHtml = new StreamReader(resStream, encode);
            char[] charArr = new char[256];
            // Reads in 256-character chunks until Read returns 0, which marks the end of the
            // stream.
            int readChars = readerHtml.Read(charArr, 0, 256);
            while (readChars > 0)
            {
                string str = new string(charArr, 0, readChars);
                builderHtmlString.Append(str);
                readChars = readerHtml.Read(charArr, 0, 256);
            }
            // Closing the response also releases its stream; an exception raised earlier
            // propagates to the caller uncaught.
            response.Close();
  
            return builderHtmlString.ToString();
        }

        public static bool DownloadFile(string url,string LocalPath)
        {
            Stream remoteStream = null;
            Stream localStream = null;
            HttpWebResponse response = null;
            try
            {
                Uri uri=new Uri(url);
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(uri);
                response = (HttpWebResponse)request.GetResponse();
                remoteStream = response.GetResponseStream();
                // FileMode.Create truncates an existing file at LocalPath, so a previous package
                // at the same path is replaced.
                localStream = new FileStream(LocalPath, FileMode.Create, FileAccess.Write);
               

                byte[] buffer = new byte[4096];
                int bytesRead = remoteStream.Read(buffer, 0, buffer.Length);
                while (bytesRead > 0)
                {
                    localStream.Write(buffer, 0, bytesRead);
                    bytesRead = remoteStream.Read(buffer, 0, buffer.Length);
                }

                return true;
            }
            catch
            {
                // Any error from the request, the response stream or the file turns into false;
                // the finally block still closes whatever was opened.
                return false;
            }
            finally
            {
                if (remoteStream != null)
                {
                    remoteStream.Close();
                }

                if (response != null)
                {
                    response.Close();
                }

                if (localStream != null)
                {
                    localStream.Close();
                }
            }

           

        }

        /// <summary>
        /// 输入url和编码,返回html
        /// </summary>
        /// <param name="url"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string GetHtml(string url,string encoding)
        {
            return HttpService.GetHtml(url, encoding,null);
        }


        /// <summary>
        /// 输入url,返回html
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetHtml(string url)
        {
            return HttpService.GetHtml(url, null, null);
        }
    }
}
