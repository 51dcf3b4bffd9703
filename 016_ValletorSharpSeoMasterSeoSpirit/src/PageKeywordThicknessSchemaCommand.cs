/*
 * Opens a non-modal keyword density window built from the main form's StatForm. Show returns at
 * once, so Run does not wait for the window to close.
 */
using System;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 网页关键词密度（关键词密度查询窗口）
    /// </summary>
    public class PageKeywordThicknessSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            new KeywordDensityForm(context.MainForm.StatForm).Show();
        }

        public override string Schema
        {
            get { return "pagekeywordthickness"; }
        }
    }
}
