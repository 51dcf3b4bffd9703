using System;
using System.Windows.Forms;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 插件管理：显示可安装的插件，从插件服务器更新列表，安装选中的插件。
    /// </summary>
    public class PluginManagerForm : Form
    {
        ListView lvPlugins = new ListView();

        public PluginManagerForm()
        {
            Text = "插件管理";
            Width = 640;
            Height = 400;
            lvPlugins.Dock = DockStyle.Fill;
            lvPlugins.View = View.Details;
            lvPlugins.FullRowSelect = true;
            lvPlugins.MultiSelect = false;
            lvPlugins.Columns.Add("名称", 160);
            lvPlugins.Columns.Add("版本", 60);
            lvPlugins.Columns.Add("供应商", 100);
            lvPlugins.Columns.Add("状态", 60);
            lvPlugins.Columns.Add("描述", 220);
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 35;
            Button btnUpdate = new Button();
            btnUpdate.Text = "更新列表";
            btnUpdate.Click += delegate { UpdateList(); };
            Button btnSetup = new Button();
            btnSetup.Text = "安装";
            btnSetup.Click += delegate { SetupSelected(); };
            Button btnClose = new Button();
            btnClose.Text = "关闭";
            btnClose.Click += delegate { Close(); };
            buttons.Controls.Add(btnUpdate);
            buttons.Controls.Add(btnSetup);
            buttons.Controls.Add(btnClose);
            Controls.Add(lvPlugins);
            Controls.Add(buttons);
            ShowPlugins();
        }

        void ShowPlugins()
        {
            lvPlugins.Items.Clear();
            foreach (PluginItem plugin in PluginService.PluginList.AvaliableList)
            {
                ListViewItem lvi = new ListViewItem(new string[] {
                    plugin.Name, plugin.Version, plugin.Vendor,
                    PluginService.PluginList.SetupItems.Contains(plugin.ID) ? "已安装" : "",
                    plugin.Description });
                lvi.Tag = plugin;
                lvPlugins.Items.Add(lvi);
            }
        }

        public void UpdateList()
        {
            try
            {
                PluginService.UpdatePluginList();
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex, "更新插件列表失败。");
            }
            ShowPlugins();
        }

        public void SetupSelected()
        {
            if (lvPlugins.SelectedItems.Count == 0)
            {
                MessageService.ShowMessage("请选择要安装的插件。");
                return;
            }
            PluginItem plugin = (PluginItem)lvPlugins.SelectedItems[0].Tag;
            try
            {
                PluginService.SetupPlugin(plugin.ID);
                MessageService.ShowMessage("插件安装完成，重新启动后生效。");
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex, ex.Message);
            }
            ShowPlugins();
        }
    }
}
