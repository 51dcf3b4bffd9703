using System.Collections;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 插件制作：编辑插件条目，保存为插件服务器上的 pluginlist.xml。
    /// </summary>
    public class PluginMakerForm : ItemMakerForm
    {
        PluginList list = new PluginList();

        public PluginMakerForm()
            : base("插件制作", typeof(PluginItem))
        {
        }

        protected override object List
        {
            get { return list; }
            set { list = (PluginList)value; }
        }

        protected override IList Items
        {
            get { return list.Items; }
        }

        protected override string FileName
        {
            get { return "pluginlist.xml"; }
        }
    }
}
