/*
 * Handles "keywordhot" links by opening the hot keyword window, tied to the main window's
 * statistics form.
 */
using System;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 挖掘热搜词（热门关键词窗口）
    /// </summary>
    public class KeywordHotSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            this.ExecuteBlockMessage = "正在分析相关搜索词，请等待。。。";
            // Show returns at once, so Run finishes while the window stays open.
            new HotKeywordForm(context.MainForm.StatForm).Show();
        }

        public override string Schema
        {
            get { return "keywordhot"; }
        }
    }
}
