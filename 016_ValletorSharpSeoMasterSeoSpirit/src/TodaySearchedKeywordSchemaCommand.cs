using Valletor.ValmeTro.Measure;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Sda;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class TodaySearchedKeywordSchemaCommand : SchemaCommand
    {
        /// <summary>
        /// Run ignores both the url and the context and has no effect.
        /// </summary>
        public override void Run(System.Uri url, UIContext context)
        {
        }

        public override string Schema
        {
            get
            {
                return "";   
            }
        }
    }
}
