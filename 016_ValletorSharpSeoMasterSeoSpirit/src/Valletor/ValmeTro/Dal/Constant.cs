namespace Valletor.ValmeTro.Dal
{
    public static class Constant
    {
        /// <summary>
        /// Separates the entries of a stored list value, e.g. the keywords of a site.
        /// </summary>
        public const char SpliterChar = ',';
    }
}
