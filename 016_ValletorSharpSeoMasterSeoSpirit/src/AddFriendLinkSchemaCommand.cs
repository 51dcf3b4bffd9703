using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class AddFriendLinkSchemaCommand : SchemaCommand
    {
        /// <summary>
        /// Opens the partner-link manager for the current context; no site or selection check
        /// happens first.
        /// </summary>
        public override void Run(Uri url, UIContext context)
        {
            FriendLinkResult result = new FriendLinkResult();
            // The callback ignores every message, so nothing the manager form reports is shown or
            // logged by this command.
            result.ResultResponseCallback = delegate(string message)
            {
                return;
            };
            
            //进入友链管理器
            FriendLinkManagerForm.Run(context, result);
        }




        public override string Schema
        {
            get { return ""; }
        }
    }
}
