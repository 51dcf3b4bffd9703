/*
 * Command registered under the schema name "linkkeyword"; its Run leaves the url and context
 * untouched.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class LinkKeywordSchemaCommand : SchemaCommand
    {
        public override void Run(System.Uri url, UIContext context)
        {
        }

        public override string Schema
        {
            get
            {
                return "linkkeyword";   
            }
        }
    }
}
