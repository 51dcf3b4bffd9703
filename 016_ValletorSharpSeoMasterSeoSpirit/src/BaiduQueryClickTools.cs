/*
 * Loads, once per process, an entry list from gd.txt in the cache root, an RSA key from embedded
 * XML, the user location and the last success time from configuration. All state is static and set
 * in the static constructor. The public methods have no bodies, and GetTask and GetUserLocation
 * return an empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Valletor.SharpShooter.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class BaiduQueryClickTools
    {
        static List<string> proviencelist;
        static string rsakey;
        static Rsa2 rsa;

        public static string UserLocation;
        public static bool successed = false;

        static DateTime lastsuccesstime;
        static  BaiduQueryClickTools()
        {
            proviencelist = new List<string>();
            string gdlist = $"{AppGlobal.CacheRootDir}/gd.txt";

            // Entries are split on '|' with empty entries dropped, so "a||b|" yields two items; a
            // missing file makes File.ReadAllText throw, failing the type initializer.
            proviencelist.AddRange(File.ReadAllText(gdlist).Split($"|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
            rsakey = $"<RSAKeyValue><Modulus>n8i/DutOCavZB2hksuClbsl7DRjcbw40R1RVnFOEmU1DHTpRPZg2ygLDwshSaa+XvBLQ3UEQLFvtdRMlAbLDDjAg2BM1KPuBZss2x/5qhGc99wAu6pg951LX2NiSFqwqlxlPjCuJ6/2J+osCJ7qAe4s4oN63R0/HrKtuvVVADJk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            rsa = new Rsa2();
            // The XML holds only Modulus and Exponent, so rsa carries a public key alone.
            rsa.FromXmlString(rsakey);
            UserLocation = GetUserLocation();
            // DateTime.Parse throws if the config value is absent or not a date, which also fails
            // the static constructor.
            lastsuccesstime = DateTime.Parse(AppGlobal.GetConfig($"baidujinglasttime"));
        }

        public static void DoTask()
        {
        }

        static string GetTask()
        {
            return "";
        }

        public static void PostErrorLog(string errorcode)
        {
        }

        public static void PostLog(string keyword)
        {
        }

        private static string GetUserLocation()
        {
            return "";
        }

    }
}
