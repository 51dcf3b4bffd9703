/*
 * Asks for a domain. When a site is selected and the input is not empty, it loads an external
 * lookup page for that domain into the active wizard container.
 */
using System;
using Valletor.SharpSeoMaster.SeoSpirit;

using Valletor.ValmeTro.Core;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class WhoisSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            //输入url

            string inputKeyword;
            if (!Valletor.ValmeTro.Utility.UtilityTool.XInputBox("查询域名信息", "请输入域名", out inputKeyword))
            {
                return;
            }


            //判断是否空
            //获得url
            if (context.Current == null)
            {
                MessageBox.Show("请选择一个站点属性");
                return;
            }
            // Empty input stops here, after the site check, so empty input with no site selected
            // shows the site message first. Non-empty input is URL-encoded before it goes into the
            // query string, so characters such as & or = cannot break the parameter.
            if (string.IsNullOrEmpty(inputKeyword))
            {
                return;
            }

            //发送事件网页事件查询
            this.context.ActiveWizardContainer.Load(string.Format("http://seo.chinaz.com/?host={0}", System.Web.HttpUtility.UrlEncode(inputKeyword)));


        }




        public override string Schema
        {
            get { return "whois"; }
        }
    }
}
