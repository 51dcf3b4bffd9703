using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The Access window: how each address of the site answers (status, time, size).
    /// </summary>
    public class AccessForm : ToolForm
    {
        public AccessForm()
            : base(null, "Access", "网址：", null, "网址", "状态", "响应时间(毫秒)", "大小(字节)")
        {
        }

        protected override string DefaultInput(SiteInfo site)
        {
            return string.Join(",", site.HostArray);
        }

        protected override void Query(string input, List<string> keywords)
        {
            foreach (string address in Split(input))
            {
                string url = ToUrl(address);
                Stopwatch sw = Stopwatch.StartNew();
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.Timeout = 30000;
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        long size = new StreamReader(response.GetResponseStream()).ReadToEnd().Length;
                        AddRow(url, (int)response.StatusCode + " " + response.StatusDescription, sw.ElapsedMilliseconds, size);
                    }
                }
                catch (WebException ex)
                {
                    HttpWebResponse response = ex.Response as HttpWebResponse;
                    AddRow(url, response == null ? ex.Message : (int)response.StatusCode + " " + response.StatusDescription, sw.ElapsedMilliseconds, 0);
                }
            }
        }
    }
}
