using System;
using System.IO;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;

namespace Valletor.SharpShooter.Tasks
{
    public static class TaskManager
    {
        /// <summary>
        /// Address of the online services (setting TamperproofServiceUrl); by default the
        /// Data/tamperproof folder beside the program.
        /// </summary>
        public static string BaseUrl
        {
            get
            {
                string url = Settings.Default.TamperproofServiceUrl;
                return url != "" ? url : new Uri(Path.Combine(Path.Combine(Application.StartupPath, "Data"), "tamperproof")).AbsoluteUri;
            }
        }
    }
}
