/*
 * Handles "keyworddig" links by opening the long-tail keyword window, tied to the main window's
 * statistics form.
 */
using System;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 挖掘相关搜索词（长尾关键词挖掘窗口）
    /// </summary>
    public class KeywordDigSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            this.ExecuteBlockMessage = "正在分析相关搜索词，请等待。。。";
            // Show returns at once, so Run finishes while the window stays open.
            new KeywordLongTailForm(context.MainForm.StatForm).Show();
        }

        public override string Schema
        {
            get { return "keyworddig"; }
        }
    }
}
