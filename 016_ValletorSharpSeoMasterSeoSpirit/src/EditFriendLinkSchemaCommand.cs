/*
 * Opens the info form for the selected friend link, passing its Url and the whole list, then saves
 * the list through the host. With nothing selected, it returns without any message.
 */
using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.SeoSpirit.UI;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class EditFriendLinkSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url,UIContext context)
        {
            if (context.FriendLinkData.SelectedItem == null)
            {
                return;
            }

            // When no completion handler is set, a console writer is put in place so that messages
            // raised while the form runs have a target.
            if (this.context.CompletedEvent == null)
            {

                this.context.CompletedEvent = delegate(string message) { Console.WriteLine(message); };
            }
            FriendLinkInfoForm.Run(context, context.FriendLinkData.SelectedItem.Url,context.FriendLinkData);
            context.Host.SaveFriendlink();
            return;
           
        }




        public override string Schema
        {
            get { return "editfriendlink"; }
        }
    }
}
