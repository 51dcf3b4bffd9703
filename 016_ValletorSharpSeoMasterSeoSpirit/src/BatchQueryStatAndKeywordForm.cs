/*
 * Variant of the batch stat query window that overrides the base hooks with fixed values: an
 * inline list-item style, a one-pixel border width and a thread buffer count of 10. Its per-site
 * stat HTML is always an empty string.
 */
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 批量查询网站日志及关键词
    /// </summary>
    public class BatchQueryStatAndKeywordForm : BatchQueryStatForm
    {

        protected override string LIStyle
        {
            get
            {
                return "float:left;margin:0;padding:5px;borderWidth:1;width:130";
            }
        }

        protected override string BorderWidth
        {
            get
            {
                return "1px";
            }
        }

        protected override int ThreadBufferCount
        {
            get
            {
                return 10;
            }
        }

        public override string GetSiteStatHtml(string id)
        {
            return "";
        }



    }

}
