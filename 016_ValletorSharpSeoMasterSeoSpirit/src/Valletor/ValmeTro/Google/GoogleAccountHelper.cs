using System;
using System.Net;

namespace Valletor.ValmeTro.Google
{
    /// <summary>
    /// Gets the cookie Google gives this machine (for the rank queries).
    /// </summary>
    public class GoogleAccountHelper
    {
        public string GetAccountCookie()
        {
            try
            {
                Uri google = new Uri("http://www.google.com/");
                CookieContainer cookies = new CookieContainer();
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(google);
                request.CookieContainer = cookies;
                request.GetResponse().Close();
                return cookies.GetCookieHeader(google);
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
