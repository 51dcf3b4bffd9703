using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.ValmeTro.Utility;
using Valletor.SharpSeoMaster.SeoSpirit.UI.BaiduUI;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class PageKeywordThicknessSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url,UIContext context)
        {
           
            //给扫描方法加个回调方法
           //事件传播
           context.Config.DownloadPageData.CountStatisticOccured += CompletedEvent;
           // Handlers are added on every run and never removed, so after three runs each event
           // fires its handlers three times.
           context.Config.DownloadPageData.BuildesKeyword += delegate(string message)
           {
               //加载UIPage
               UIPage page = new UIPage();

               //加载到FORM
               context.MainForm.LoadPage(page);
               // A new page is loaded into the main form before the list is requested, so the list
               // has a page to fill.
               context.PageData.RequestOnGetList();
           };
            //网页关键词密度
           context.Config.DownloadPageData.StartCount("http://seo.example/");
            //将工作机页面置顶
           context.MainForm.ToTopPage(UIPage.WorkHost);

        }




        public override string Schema
        {
            get { return ""; }
        }
    }
}
