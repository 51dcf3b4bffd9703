using System;
using System.Collections;
using System.Windows.Forms;
using Lorveto.RapidDevelopSuit.Utilities;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 插件制作和产品制作共用的窗体：编辑列表中的条目，打开或保存列表的 XML 文件。
    /// </summary>
    public abstract class ItemMakerForm : Form
    {
        ListBox lbItems = new ListBox();
        ItemFieldsPanel fields;

        protected ItemMakerForm(string title, Type itemType)
        {
            Text = title;
            Width = 720;
            Height = 420;
            fields = new ItemFieldsPanel(itemType);
            fields.Dock = DockStyle.Fill;
            lbItems.Dock = DockStyle.Left;
            lbItems.Width = 220;
            lbItems.FormattingEnabled = true;
            lbItems.Format += delegate(object sender, ListControlConvertEventArgs e) { e.Value = itemType.GetField("Name").GetValue(e.ListItem) ?? ""; };
            lbItems.SelectedIndexChanged += delegate { fields.Apply(); fields.Item = lbItems.SelectedItem; };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 35;
            AddButton(buttons, "新建", delegate { AddItem(Activator.CreateInstance(itemType)); });
            AddButton(buttons, "删除", delegate { RemoveItem(); });
            AddButton(buttons, "打开...", delegate { Open(); });
            AddButton(buttons, "保存...", delegate { Save(); });
            Controls.Add(fields);
            Controls.Add(lbItems);
            Controls.Add(buttons);
        }

        /// <summary>
        /// 正在编辑的列表（PluginList 或 ProductList）。
        /// </summary>
        protected abstract object List { get; set; }

        /// <summary>
        /// 列表中的条目。
        /// </summary>
        protected abstract IList Items { get; }

        /// <summary>
        /// 保存时建议的文件名。
        /// </summary>
        protected abstract string FileName { get; }

        static void AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Click += click;
            panel.Controls.Add(button);
        }

        public void AddItem(object item)
        {
            fields.Apply();
            Items.Add(item);
            lbItems.Items.Add(item);
            lbItems.SelectedItem = item;
        }

        void RemoveItem()
        {
            object item = lbItems.SelectedItem;
            if (item != null)
            {
                fields.Item = null;
                Items.Remove(item);
                lbItems.Items.Remove(item);
            }
        }

        void Open()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = FileName + "|*.xml";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                OpenFrom(dialog.FileName);
            }
        }

        public void OpenFrom(string file)
        {
            fields.Item = null;
            List = XmlSerializationHelper.DeserializeObject(file, List.GetType());
            lbItems.Items.Clear();
            foreach (object item in Items)
            {
                lbItems.Items.Add(item);
            }
        }

        void Save()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = FileName;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                SaveTo(dialog.FileName);
            }
        }

        public void SaveTo(string file)
        {
            fields.Apply();
            XmlSerializationHelper.SerializeObject(List, file);
        }
    }
}
