/*
 * Adds keyword links in bulk: once the plugin's licence validates, it asks for hotword settings in
 * a dialog, then rewrites the content of each selected blog document and saves it.
 */
using System.Windows.Forms;
using Valletor.SharpShooter.Blog;
using ICSharpCode.Core;
using Valletor.SharpShooter.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Plugins.BatchLinkKeyword{
/// <summary>
/// 关键词批量加链接菜单命令实现
/// </summary>
public class AddLinkCommand : AbstractMenuCommand{
/// <summary>
/// 插件编号：许可按此编号验证
/// </summary>
public const string PluginID = "Valletor.SharpShooter.Plugins.BatchLinkKeyword";
public override void Run(){
SharpLicense.GetLicenseCode(PluginID);
if(!SharpLicenseService.ValidateLicence(PluginID,SecurityOption.Instance.LocalLicense)){
MessageBox.Show("您的许可不能通过认证，无法启动本插件");
return;
}

// Only a document list owner is handled; with any other owner the command does nothing.
if(Owner is BlogDocumentListViewControl){
var listview = Owner as BlogDocumentListViewControl;
if(listview.SelectedDocuments.Count > 0){
var dlg = new SelectHotwordsForm(null);
// Cancelling the dialog leaves every document unchanged.
if(dlg.ShowDialog() == DialogResult.OK){

foreach(var doc in (Owner as BlogDocumentListViewControl).SelectedDocuments){
doc.Content = dlg.HotwordConfig.ReplaceKeyword(doc.Content);
CacheManager<BlogDocument>.Instance.Save(doc);
}
MessageService.ShowMessage("关键词加链接已完成。");
}
}else{
MessageService.ShowMessage("请选择您需要发布的文章。");
}
}
}
}
}
