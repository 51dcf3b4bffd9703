/*
 * Removes the selected friend link after confirmation, using its Url as the key, and saves the
 * list. With nothing selected, it reports through the completion handler and stops.
 */
using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class DeleteFriendLinkSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url,UIContext context)
        {
            if (context.FriendLinkData.SelectedItem == null)
            {
                context.CompletedEvent("请选中要删除的对象");
                return;
            }
            // The selected item's Url is shown in the prompt and is also the key passed to Remove.
            // A No answer skips both the removal and the save.
            if (MessageBox.Show("确认删除友情链接  " + context.FriendLinkData.SelectedItem.Url + " ?", "删除友情链接", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                //删除
                context.FriendLinkData.Remove(context.FriendLinkData.SelectedItem.Url);

                //保存
                context.Host.SaveFriendlink();

            }
        }




        public override string Schema
        {
            get { return "deletefriendlink"; }
        }
    }
}
