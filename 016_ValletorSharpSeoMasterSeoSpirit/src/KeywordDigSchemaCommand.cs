using System;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;

using Valletor.ValmeTro.Measure;

using Valletor.ValmeTro.Ctrl;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Dialog;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 挖掘相关搜索词
    /// </summary>
    public class KeywordDigSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            if (url == null && context == null)
            {
                return;
            }

            string keyword;

            if (context != null && context.Content != null)
            {
                keyword = Convert.ToString(context.Content.Current).Trim();
            }
            else
            {
                keyword = url.Segments[url.Segments.Length - 1];
            }

            if (keyword.Length == 0) return;

            this.ExecuteBlockMessage = "正在分析相关搜索词，请等待。。。";

            SearchEngineForm searchEngineForm = new SearchEngineForm();
            if (searchEngineForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            SearchEngine engine = searchEngineForm.SelectedItem as SearchEngine;

            if (engine == null)
            {
                WindowsMessageBox.Show("没有启用搜索引擎，请在设置中设置！");
                return;
            }


            KeyWordResultIconModule module = (KeyWordResultIconModule)WorkArea.Instance.CreateModule("KeyWordResultIconModule",
                                    new Object[] { WorkArea.Instance,
                                        Target.GetTarget<SynonymRankCheckIconModel>("SynonymRankCheck3x3TableModel") });
            WorkArea.Instance.SelectModule(module);

            module.Keyword = keyword;
            module.Engine = engine;
            module.MiningRelatedKeywords();
        }

        public override string Schema
        {
            get { return ""; }
        }
    }
}
