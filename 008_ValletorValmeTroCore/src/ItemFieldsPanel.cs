using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 编辑一个条目（PluginItem、ProductItem）的公共字段：文本、枚举、字符串列表（逗号分隔）。
    /// 插件和产品制作窗体共用。
    /// </summary>
    class ItemFieldsPanel : TableLayoutPanel
    {
        object item;
        Dictionary<FieldInfo, Control> editors = new Dictionary<FieldInfo, Control>();

        public ItemFieldsPanel(Type itemType)
        {
            ColumnCount = 2;
            AutoScroll = true;
            foreach (FieldInfo field in itemType.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Control editor;
                if (field.FieldType.IsEnum)
                {
                    ComboBox combo = new ComboBox();
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                    combo.Items.AddRange(Enum.GetNames(field.FieldType));
                    editor = combo;
                }
                else if (field.FieldType == typeof(string) || field.FieldType == typeof(List<string>))
                {
                    editor = new TextBox();
                }
                else
                {
                    continue;
                }
                editor.Width = 300;
                editor.Name = field.Name;
                Label label = new Label();
                label.Text = field.Name;
                label.AutoSize = true;
                Controls.Add(label);
                Controls.Add(editor);
                editors.Add(field, editor);
            }
        }

        public object Item
        {
            get { return item; }
            set
            {
                item = value;
                foreach (KeyValuePair<FieldInfo, Control> pair in editors)
                {
                    object v = item == null ? null : pair.Key.GetValue(item);
                    if (v is List<string>)
                    {
                        v = string.Join(",", ((List<string>)v).ToArray());
                    }
                    pair.Value.Text = v == null ? "" : v.ToString();
                }
            }
        }

        /// <summary>
        /// 把编辑框的内容写回条目。
        /// </summary>
        public void Apply()
        {
            if (item == null)
            {
                return;
            }
            foreach (KeyValuePair<FieldInfo, Control> pair in editors)
            {
                string text = pair.Value.Text;
                if (pair.Key.FieldType.IsEnum)
                {
                    pair.Key.SetValue(item, Enum.Parse(pair.Key.FieldType, text));
                }
                else if (pair.Key.FieldType == typeof(List<string>))
                {
                    pair.Key.SetValue(item, new List<string>(text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
                }
                else
                {
                    pair.Key.SetValue(item, text);
                }
            }
        }
    }
}
