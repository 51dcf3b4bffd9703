using System;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;

namespace Valletor.SharpSeoMaster
{
    /// <summary>
    /// The settings by option name, as text. IntelliChart is the setting IntelliChartDisplay.
    /// </summary>
    public class SettingStore
    {
        public static readonly SettingStore Instance = new SettingStore();

        private static string SettingName(string key)
        {
            return key == "IntelliChart" ? "IntelliChartDisplay" : key;
        }

        public string this[string key]
        {
            get { return Convert.ToString(Settings.Default[SettingName(key)]); }
            set
            {
                string name = SettingName(key);
                Settings.Default[name] = Convert.ChangeType(value, Settings.Default.Properties[name].PropertyType);
            }
        }
    }

    public static class Config
    {
        /// <summary>
        /// Writes the settings (to Global.ConfigFile).
        /// </summary>
        public static void Save(SettingStore setting, string file)
        {
            Settings.Default.Save();
        }
    }
}
