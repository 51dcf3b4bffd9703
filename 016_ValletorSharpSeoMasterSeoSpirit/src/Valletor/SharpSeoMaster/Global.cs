using System.Configuration;

namespace Valletor.SharpSeoMaster
{
    public static class Global
    {
        public static string AppTitle
        {
            get { return Valletor.SharpSeoMaster.Core.Constant.UiTitle; }
        }

        /// <summary>
        /// The program's options by name, kept in its settings: one value serves the option
        /// window and the main window's menu.
        /// </summary>
        public static SettingStore Setting
        {
            get { return SettingStore.Instance; }
        }

        /// <summary>
        /// How the windows' tool strips are drawn.
        /// </summary>
        public static System.Windows.Forms.ToolStripRenderer ToolStripRender
        {
            get { return System.Windows.Forms.ToolStripManager.Renderer; }
        }

        /// <summary>
        /// The texts of the hot-word view (Properties/SeoResource.resx).
        /// </summary>
        public static readonly System.Resources.ResourceManager SeoResource = new System.Resources.ResourceManager("Valletor.SharpSeoMaster.SeoSpirit.Properties.SeoResource", typeof(Global).Assembly);

        /// <summary>
        /// The file the settings are written to.
        /// </summary>
        public static string ConfigFile
        {
            get { return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath; }
        }
    }
}
