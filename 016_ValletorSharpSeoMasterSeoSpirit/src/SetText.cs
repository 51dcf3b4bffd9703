using System.Drawing;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public delegate void SetText(Color color);
}
