/*
 * Opens the friend-link manager form with a result object whose callback passes each message to
 * the context's completion handler. Once the form's Run returns, the friend links are saved
 * through the host.
 */
using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class AddFriendLinkSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            FriendLinkResult result = new FriendLinkResult();
            // What the manager form reports goes to the window.
            result.ResultResponseCallback = delegate(string message)
            {
                context.CompletedEvent(message);
            };
            
            //进入友链管理器
            FriendLinkManagerForm.Run(context, result);
            //友链加入数据库
            context.Host.SaveFriendlink();
        }




        public override string Schema
        {
            get { return "addfriendlink"; }
        }
    }
}
