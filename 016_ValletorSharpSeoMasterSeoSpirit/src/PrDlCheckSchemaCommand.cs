using System;
using Valletor.SharpSeoMaster.SeoSpirit;

using System.Windows.Forms;
using Valletor.SharpSeoMaster.SeoSpirit.UI.BaiduUI;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class PrDlCheckSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url,UIContext context)
        {
            // Only sends a fixed message, so CompletedEvent must be non-null here.
            context.CompletedEvent("(*^▽^*)闲暇之余试用了一下,无力吐槽无力吐槽(⊙o⊙)…");
        }




        public override string Schema
        {
            get { return ""; }
        }
    }
}
