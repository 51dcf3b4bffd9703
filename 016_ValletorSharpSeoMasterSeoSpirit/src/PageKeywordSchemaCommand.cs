namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class PageKeywordSchemaCommand : SchemaCommand
    {
        public override void Run(System.Uri url, UIContext context)
        {
        }

        /// <summary>
        /// Schema always returns the empty string for this command.
        /// </summary>
        public override string Schema
        {
            get
            {
                return "pagekeyword";
            }
        }
    }
}
