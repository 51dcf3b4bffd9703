using System;

namespace Valletor.SharpShooter.Base
{
    public static class SharpUri
    {
        /// <summary>
        /// The hosts of a site address: the bare domain and the domain with www.
        /// An address with no valid domain gives an empty array.
        /// </summary>
        public static string[] GetHosts(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return new string[0];
            }
            string s = address.Trim();
            if (s.IndexOf("://", StringComparison.Ordinal) < 0)
            {
                s = "http://" + s;
            }
            Uri uri;
            if (!Uri.TryCreate(s, UriKind.Absolute, out uri) || uri.HostNameType != UriHostNameType.Dns || uri.Host.IndexOf('.') < 0)
            {
                return new string[0];
            }
            string bare = uri.Host.StartsWith("www.") ? uri.Host.Substring(4) : uri.Host;
            return new string[] { bare, "www." + bare };
        }
    }
}
