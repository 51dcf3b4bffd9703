using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.ValmeTro.Collect;
using System.Windows.Forms;

using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class ExtraImgFromCssSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            //输入url

            string inputKeyword;
            // Cancelling the prompt ends the command before the site check.
            if (!Valletor.ValmeTro.Utility.UtilityTool.XInputBox("获取网页css文本中的img", "请输入url", out inputKeyword))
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
        }




        public override string Schema
        {
            get { return ""; }
        }
    }
}
