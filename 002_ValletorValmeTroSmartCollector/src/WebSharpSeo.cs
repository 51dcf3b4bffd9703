/*
 * Points the inherited web-page command at a link-listing address whose query string asks for at
 * most 200 results.
 */
using Valletor.SharpSeoMaster.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    public class WebSharpSeo : WebPageCommand
    {
        #region 获取页面
        protected override string url
        {
            get { return "http://seo.collector-portal.example/GetLinks.aspx?MaxResults=200"; }
        }
        #endregion

    }
}
