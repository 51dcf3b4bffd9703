using System.Drawing;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.Common
{
    /// <summary>
    /// Icons and the small image list of the warning window (blank placeholders).
    /// </summary>
    public static class Resources
    {
        public static Icon GetIcon(int id)
        {
            return Valletor.SharpSeoMaster.SeoSpirit.Properties.Resources.logo;
        }

        public class IMAGES
        {
            private static readonly IMAGES instance = new IMAGES();
            private readonly ImageList smallList = new ImageList();

            public static IMAGES Instance
            {
                get { return instance; }
            }

            public ImageList SmallList
            {
                get { return smallList; }
            }
        }
    }
}
