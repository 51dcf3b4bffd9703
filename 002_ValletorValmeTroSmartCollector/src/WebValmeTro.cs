/*
 * Points the inherited web-page command at a page-listing address whose query string asks for at
 * most 1000 results.
 */
using Valletor.SharpSeoMaster.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    public class WebValmeTro : WebPageCommand
    {
#region 获取页面
        protected override string url
        {
            get { return "http://www.collector-portal.example/GetPages.aspx?MaxResults=1000"; }
        }
#endregion

    }
}
