using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Logs on to a Baidu account and returns the cookies the session got.
    /// </summary>
    public class BaiduLogonClient
    {
        public string Logon(string name, string password, Uri logonPage, Uri bfbPage, string codebaseDir, string cookie)
        {
            CookieContainer cc = new CookieContainer();
            if (!string.IsNullOrEmpty(cookie) && cookie != "null")
            {
                cc.SetCookies(logonPage, cookie.Replace("; ", ","));
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(logonPage);
            request.Method = "POST";
            request.CookieContainer = cc;
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.UTF8.GetBytes("username=" + HttpUtility.UrlEncode(name) + "&password=" + HttpUtility.UrlEncode(password));
            using (Stream s = request.GetRequestStream())
            {
                s.Write(body, 0, body.Length);
            }
            request.GetResponse().Close();
            HttpWebRequest next = (HttpWebRequest)WebRequest.Create(bfbPage);
            next.CookieContainer = cc;
            next.GetResponse().Close();
            return cc.GetCookieHeader(logonPage);
        }
    }
}
