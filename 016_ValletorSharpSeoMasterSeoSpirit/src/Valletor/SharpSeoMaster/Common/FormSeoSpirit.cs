namespace Valletor.SharpSeoMaster.Common
{
    public static class FormSeoSpirit
    {
        /// <summary>
        /// Opens the tampered site so its owner can put the changed part back.
        /// </summary>
        public static void HackRestore(string siteName)
        {
            SharpShooter.SharpShooterSite site = new SharpShooter.SharpShooterSite();
            site.SiteName = siteName;
            site.ShowBrower();
        }

        public static void HackRestore(string siteName, HackItems item, string content)
        {
            HackRestore(siteName);
        }
    }
}
