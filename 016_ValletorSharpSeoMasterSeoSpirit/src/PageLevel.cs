namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Image indexes of a checked page's rows.
    /// </summary>
    public static class PageLevel
    {
        public const int Level1 = 0;
        public const int Level2 = 1;
        public const int Level3 = 2;
    }
}
