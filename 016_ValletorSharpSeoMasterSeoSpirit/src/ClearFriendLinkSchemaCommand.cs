/*
 * Empties the whole friend-link list after a Yes/No confirmation and saves the emptied list
 * through the host. Answering No leaves both the list and the saved data as they were.
 */
using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class ClearFriendLinkSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            // Clearing happens only after Yes, and the cleared list is saved.
            if (MessageBox.Show("确认删除全部友情链接", "删除友情链接", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                //删除链接
                context.FriendLinkData.Clear();
                // Saving right after Clear keeps the stored data in step with the emptied list.
                context.Host.SaveFriendlink();
            }
        }




        public override string Schema
        {
            get { return "clearfriendlink"; }
        }
    }
}
