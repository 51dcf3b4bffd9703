/*
 * Shows a fixed text through the context's completion handler and does nothing else. The url
 * argument is ignored.
 */
using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class PageAnalyzedSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url,UIContext context)
        {
            context.CompletedEvent("(*^▽^*)闲暇之余用分词方法写的,无力吐槽无力吐槽 ∑(っ°Д°;)っ...");
        }




        public override string Schema
        {
            get { return "pageanalyzed"; }
        }
    }
}
