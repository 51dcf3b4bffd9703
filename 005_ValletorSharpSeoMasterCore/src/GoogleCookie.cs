using ICSharpCode.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core
{
    public class GoogleCookie
    {
        /// <summary>
        /// The Google cookie of the settings ("GoogleCookie", set in the site monitor's options);
        /// empty when none is set.
        /// </summary>
        public static string GetGoogleCookie()
        {
            return PropertyService.Get("GoogleCookie", "");
        }
    }
}
