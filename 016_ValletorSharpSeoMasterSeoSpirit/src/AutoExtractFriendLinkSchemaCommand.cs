using System;
using Valletor.SharpSeoMaster.SeoSpirit;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class AutoExtractFriendLinkSchemaCommand : SchemaCommand
    {
        /// <summary>
        /// Run has no body, so invoking this command changes nothing.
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
