using System.Drawing;

namespace Valletor.SharpSeoMaster.SeoSpirit.Properties
{
    /// <summary>
    /// The program's icons; logo.ico and logo1.ico are blank placeholders.
    /// </summary>
    public class Resources
    {
        public static Icon logo
        {
            get { return GetIcon("logo.ico"); }
        }

        public static Icon logo1
        {
            get { return GetIcon("logo1.ico"); }
        }

        private static Icon GetIcon(string name)
        {
            using (System.IO.Stream s = typeof(Resources).Assembly.GetManifestResourceStream("Valletor.SharpSeoMaster.SeoSpirit.Properties." + name))
            {
                return new Icon(s);
            }
        }
    }
}
