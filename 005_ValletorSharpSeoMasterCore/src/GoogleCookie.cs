using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core
{
    public class GoogleCookie
    {
        /// <summary>
        /// Always returns an empty cookie.
        /// </summary>
        public static string GetGoogleCookie()
        {
            return "";
        }
    }
}
