/*
 * Holds one domain's record (address, IP, expiry, title, remark) and static helpers that fill
 * those values from an address the user typed. GetIP, ExpiredDate and GetTitle each first reduce
 * the input to a bare host with GetDomain, then query DNS, WHOIS or the site itself. Every helper
 * catches all exceptions and returns a fallback instead, an empty string or the current time, so
 * callers never see a failure directly.
 */
using System;
using System.Windows.Forms;

using Valletor.ValmeTro.Core;
using System.Net;
using Microsoft.Win32;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 域名信息。
    /// </summary>
    public partial class DomainInfo
    {
        /// <summary>
        /// 域名
        /// </summary>
        public String Domain;

        /// <summary>
        /// IP地址。
        /// </summary>
        public String IP;

        /// <summary>
        /// 到期时间。
        /// </summary>
        public DateTime Expiredate;

        /// <summary>
        /// 标题。
        /// </summary>
        public String Title;

        /// <summary>
        /// 备注。
        /// </summary>
        public String Remark;

        /// <summary>
        /// 解析域名。
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static string GetDomain(string domain)
        {
            try
            {
                string domainnew = domain;
                if (domainnew.ToLower().IndexOf("http://") == 0)
                {
                    domainnew = Utility.RemoveLeft("http://", domainnew);
                }
                else if (domainnew.ToLower().IndexOf("https://") == 0)
                {
                    domainnew = Utility.RemoveLeft("https://", domainnew);
                }
                // Keeps everything before the first slash, so "example.com/a/b" becomes
                // "example.com"; a port such as ":8080" stays attached to the host.
                if (domainnew.IndexOf("/") >= 0)
                {
                    domainnew = domainnew.Split('/')[0];
                }

                return domainnew;
            }
            catch { }
            // Reached on null input, whose ToLower call throws.
            return "";
        }


        /// <summary>
        /// 获取域名能解析到的IP地址。
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static string GetIP(string domain)
        {
            try
            {
                // Takes the first address the resolver returns; an unknown host or an empty
                // address list throws and yields an empty string.
                IPAddress IP = Dns.GetHostAddresses(GetDomain(domain))[0];
                return IP.ToString();

            }
            catch { }
            return "";
        }


        /// <summary>
        /// 获取域名的到期时间。
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static DateTime ExpiredDate(string domain)
        {
            try
            {
                WhoisInfo domaininfo = WhoisInfo.GetWhoisInfo(GetDomain(domain));
                DateTime expiredate = Convert.ToDateTime(domaininfo.ExpirationDate);
                return expiredate;
            }
            catch { }
            // A failed lookup returns the current time, which callers cannot tell apart from a
            // real expiry at this moment.
            return DateTime.Now;
        }

        /// <summary>
        /// 获取域名的标题。
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static string GetTitle(string domain)
        {
            try
            {
                // Always requests over plain http, whatever scheme the input had.
                String url = "http://" + GetDomain(domain);
                Uri req = new Uri(url);
                WebClient wc = new WebClient();
                string html = wc.DownloadString(url);
                // The split is case-sensitive and matches only a bare <title> tag, e.g.
                // "<head><title> Home </title>" gives ["<head>", " Home ", ""] and the title
                // "Home"; with no match there is a single part and the result is empty.
                string[] parts = html.Split(new string[] { "<title>", "</title>" }, StringSplitOptions.None);
                if (parts.Length > 2)
                {
                    return parts[1].Trim();
                }
                return "";
            }
            catch { }
            return "";
        }


    }
}
