/*
 * Derives a license code for a plugin by joining a CPU ID and the plugin ID with '_',
 * DES-encrypting the result with DesCoder and upper-casing it.
 */
using System;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.Core
{
    public class SharpLicense:Locatable
    {
		public string PluginID;

        public string LicenseCode;
        
        public static string GetLicenseCode(string pluginID)
        {
            // This uses the local machine's CPU ID; otherwise it matches the two-argument
            // overload.
            string sns = UserAuth.GetCpuID() + '_' + pluginID;
			string jh = DesCoder.DESEncrypt(sns).ToUpper();
			return jh ;
        }
        
        public static string GetLicenseCode(string cpuID,string pluginID)
        {
            string sns = cpuID + '_' + pluginID;
			string jh = DesCoder.DESEncrypt(sns).ToUpper();
			return jh ;
        }
        
    }
}
