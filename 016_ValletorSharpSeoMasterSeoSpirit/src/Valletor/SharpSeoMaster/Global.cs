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
        /// The file the settings are written to.
        /// </summary>
        public static string ConfigFile
        {
            get { return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath; }
        }
    }
}
