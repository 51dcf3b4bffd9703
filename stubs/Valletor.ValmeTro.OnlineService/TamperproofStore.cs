// Stand-in for the tamper-proof web service of the site monitor (TamperproofWebService.asmx and its
// CacheProvider): keeps each site's record, as the XML text the client sends, in a folder on this
// machine; the service address (a file: URL, from the monitor's settings) names the folder.
using System;
using System.IO;

namespace Valletor.ValmeTro.Online.Service
{
    public class TamperproofStore
    {
        private readonly string folder;

        public TamperproofStore(string serviceUrl)
        {
            folder = new Uri(serviceUrl).LocalPath;
        }

        private string FileOf(string siteid)
        {
            return Path.Combine(folder, Uri.EscapeDataString(siteid) + ".xml");
        }

        public void Put(string siteid, string xml)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(FileOf(siteid), xml);
        }

        /// <summary>
        /// The site's record, or null when none was stored.
        /// </summary>
        public string Get(string siteid)
        {
            string file = FileOf(siteid);
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }
    }
}
