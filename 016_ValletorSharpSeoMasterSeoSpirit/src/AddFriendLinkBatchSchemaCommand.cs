/*
 * Asks for a block of addresses and adds each one to the current site's friend-link list. It then
 * reports how many were accepted and saves the list through the host. The prompt comes before the
 * site check, so a user with no site selected types first and is then stopped.
 */
using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.ValmeTro.Utility;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class AddFriendLinkBatchSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url,UIContext context)
        {
                    //输入url

           string inputKeyword;
           if (!Valletor.ValmeTro.Utility.UtilityTool.XInputBox("批量添加友链", "请输入一行一个的url地址", out inputKeyword))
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

           //分行
           if (inputKeyword == null)
           {
               return;
           }
           // The text is split only on CRLF, and empty entries are dropped, so "a\r\n\r\nb" gives
           // two entries. Lines separated by a bare LF stay together as one entry.
           string[] urls = inputKeyword.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
           if (urls == null || urls.Length == 0)
           {
               return;
           }

           //加入友链监控
           int addCount = 0;
           // addCount counts only the entries for which Add returns true, so refused entries are
           // left out of the reported total.
           foreach (string s in urls)
           {
             //如果允许添加
               if (context.FriendLinkData.Add(s)) addCount++;
           }

           MessageBox.Show(string.Format("一共添加友情链接{0}个", addCount));
           //友链加入数据库
           context.Host.SaveFriendlink();


        }




        public override string Schema
        {
            get { return "addfriendlinkbatch"; }
        }
    }
}
