using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The monitor's own settings (the web-stat accounts), kept as AppSettings.xml beside the
    /// measure databases.
    /// </summary>
    public class AppSettings
    {
        private static AppSettings current;

        public List<SiteStatInfo> WebStats = new List<SiteStatInfo>();

        private static string FileName
        {
            get { return Path.Combine(SqliteHelper.DataDirectory, "AppSettings.xml"); }
        }

        public static AppSettings Current
        {
            get
            {
                if (current == null)
                {
                    current = new AppSettings();
                    if (File.Exists(FileName))
                    {
                        using (StreamReader r = new StreamReader(FileName))
                        {
                            current = (AppSettings)new XmlSerializer(typeof(AppSettings)).Deserialize(r);
                        }
                    }
                }
                return current;
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(SqliteHelper.DataDirectory);
            using (StreamWriter w = new StreamWriter(FileName))
            {
                new XmlSerializer(typeof(AppSettings)).Serialize(w, this);
            }
        }
    }
}
