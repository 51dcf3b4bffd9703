using System;

using Valletor.ValmeTro.Ctrl;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 挖掘热搜词
    /// </summary>
    public class KeywordHotSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            this.ExecuteBlockMessage = "正在分析相关搜索词，请等待。。。";

            KeyWordResultIconModule module = (KeyWordResultIconModule)WorkArea.Instance.CreateModule("KeyWordResultIconModule",
                                    new Object[] { WorkArea.Instance, 
                                        Target.GetTarget<SynonymRankCheckIconModel>("SynonymRankCheck3x3TableModel") });
            WorkArea.Instance.SelectModule(module);

            module.HotWord();
        }

        public override string Schema
        {
            get { return ""; }
        }

    }
}
