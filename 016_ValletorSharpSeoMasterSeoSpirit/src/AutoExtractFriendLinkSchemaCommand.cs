using System;
using Valletor.SharpSeoMaster.SeoSpirit;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class AutoExtractFriendLinkSchemaCommand : SchemaCommand
    {
        /// <summary>
        /// Offers to import the current site's changed friend links; without a site it does nothing.
        /// </summary>
        public override void Run(Uri url, UIContext context)
        {
            if (context.Current != null)
            {
                context.MainForm.AutoExtractFriendLink(context.Current.Host);
            }
        }




        public override string Schema
        {
            get { return "autoextractfriendlink"; }
        }
    }
}
