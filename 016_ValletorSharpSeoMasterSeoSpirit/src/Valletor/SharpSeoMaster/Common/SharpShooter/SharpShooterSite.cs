using System.Diagnostics;

namespace Valletor.SharpSeoMaster.Common.SharpShooter
{
    public class SharpShooterSite
    {
        public string SiteName { get; set; }

        public void ShowBrower()
        {
            Process.Start("http://" + SiteName);
        }
    }
}
