/*
 * Reduces a host name to its root domain by matching its last one or two dot-separated labels
 * against two fixed lists of suffixes. The static constructor fills both lists once, in lowercase,
 * before GetRootDomain first reads them, and nothing in the class changes them afterwards.
 * GetRootDomain lowercases and splits the input, then returns either the input unchanged or a
 * rebuilt string. The rebuilt string is made of the last two labels, or the last three when a
 * country code follows a generic suffix.
 */
using System;
using System.Collections.Generic;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Stateless apart from the two static lists, so GetRootDomain can be called from anywhere
    /// without creating an instance.
    /// </summary>
    public class DomainHelper
    {
        /// <summary>
        /// Generic suffixes, checked both as the last label and as the label just before a country
        /// code; every entry is lowercase.
        /// </summary>
        private static List<string> PostFixList;
        /// <summary>
        /// Two-letter country codes, checked only against the last label. Entries are written in
        /// uppercase and stored in lowercase.
        /// </summary>
        private static List<string> Nations;

        /// <summary>
        /// Runs once before the first access to the class, so both lists are full before
        /// GetRootDomain reads them.
        /// </summary>
        static DomainHelper()
        {
            #region 初始化PostFix类型
            PostFixList = new List<string>();
            // The lists are compared with List.Contains, which uses the default case-sensitive
            // string equality. Storing lowercase entries is what lets them match the lowercased
            // labels in GetRootDomain.
            PostFixList.Add("com".ToLower());
            PostFixList.Add("net".ToLower());
            PostFixList.Add("org".ToLower());
            PostFixList.Add("gov".ToLower());
            PostFixList.Add("int".ToLower());
            PostFixList.Add("edu".ToLower());
            PostFixList.Add("mil".ToLower());
            PostFixList.Add("biz".ToLower());
            PostFixList.Add("info".ToLower());
            // "cc" and "tv" also appear in Nations. Because GetRootDomain tests Nations first, a
            // final "cc" or "tv" takes the country path, and this entry only matters for the label
            // before a country code.
            PostFixList.Add("cc".ToLower());
            PostFixList.Add("tv".ToLower());
            PostFixList.Add("pro".ToLower());
            PostFixList.Add("name".ToLower());
            PostFixList.Add("museum".ToLower());
            PostFixList.Add("coop".ToLower());
            PostFixList.Add("aero".ToLower());
            #endregion

            #region 初始化国家域名大类
            Nations = new List<string>();
            // Each code is lowercased as it is added, for the same case-sensitive matching as in
            // PostFixList.
            Nations.Add("AD".ToLower());
            Nations.Add("AE".ToLower());
            Nations.Add("AF".ToLower());
            Nations.Add("AG".ToLower());
            Nations.Add("AI".ToLower());
            Nations.Add("AL".ToLower());
            Nations.Add("AM".ToLower());
            Nations.Add("AN".ToLower());
            Nations.Add("AO".ToLower());
            Nations.Add("AQ".ToLower());
            Nations.Add("AR".ToLower());
            Nations.Add("AS".ToLower());
            Nations.Add("AT".ToLower());
            Nations.Add("AU".ToLower());
            Nations.Add("AW".ToLower());
            Nations.Add("AZ".ToLower());
            Nations.Add("BA".ToLower());
            Nations.Add("BB".ToLower());
            Nations.Add("BD".ToLower());
            Nations.Add("BE".ToLower());
            Nations.Add("BF".ToLower());
            Nations.Add("BG".ToLower());
            Nations.Add("BH".ToLower());
            Nations.Add("BI".ToLower());
            Nations.Add("BJ".ToLower());
            Nations.Add("BM".ToLower());
            Nations.Add("BN".ToLower());
            Nations.Add("BO".ToLower());
            Nations.Add("BR".ToLower());
            Nations.Add("BS".ToLower());
            Nations.Add("BT".ToLower());
            Nations.Add("BV".ToLower());
            Nations.Add("BW".ToLower());
            Nations.Add("BY".ToLower());
            Nations.Add("BZ".ToLower());
            Nations.Add("CA".ToLower());
            Nations.Add("CC".ToLower());
            Nations.Add("CF".ToLower());
            Nations.Add("CG".ToLower());
            Nations.Add("CH".ToLower());
            Nations.Add("CI".ToLower());
            Nations.Add("CK".ToLower());
            Nations.Add("CL".ToLower());
            Nations.Add("CM".ToLower());
            Nations.Add("CN".ToLower());
            Nations.Add("CO".ToLower());
            Nations.Add("CR".ToLower());
            Nations.Add("CS".ToLower());
            Nations.Add("CU".ToLower());
            Nations.Add("CV".ToLower());
            Nations.Add("CX".ToLower());
            Nations.Add("CY".ToLower());
            Nations.Add("CZ".ToLower());
            Nations.Add("DE".ToLower());
            Nations.Add("DJ".ToLower());
            Nations.Add("DK".ToLower());
            Nations.Add("DM".ToLower());
            Nations.Add("DO".ToLower());
            Nations.Add("DZ".ToLower());
            Nations.Add("FI".ToLower());
            Nations.Add("FJ".ToLower());
            Nations.Add("FK".ToLower());
            Nations.Add("FM".ToLower());
            Nations.Add("FO".ToLower());
            Nations.Add("FR".ToLower());
            Nations.Add("FX".ToLower());
            Nations.Add("GA".ToLower());
            Nations.Add("GB".ToLower());
            Nations.Add("GD".ToLower());
            Nations.Add("GE".ToLower());
            Nations.Add("GH".ToLower());
            Nations.Add("GI".ToLower());
            Nations.Add("GL".ToLower());
            Nations.Add("GP".ToLower());
            Nations.Add("GQ".ToLower());
            Nations.Add("GF".ToLower());
            Nations.Add("GM".ToLower());
            Nations.Add("GN".ToLower());
            Nations.Add("GR".ToLower());
            Nations.Add("GS".ToLower());
            Nations.Add("GT".ToLower());
            Nations.Add("GU".ToLower());
            Nations.Add("GW".ToLower());
            Nations.Add("GY".ToLower());
            Nations.Add("HK".ToLower());
            Nations.Add("HM".ToLower());
            Nations.Add("HN".ToLower());
            Nations.Add("HR".ToLower());
            Nations.Add("HT".ToLower());
            Nations.Add("HU".ToLower());
            Nations.Add("ID".ToLower());
            Nations.Add("IE".ToLower());
            Nations.Add("IL".ToLower());
            Nations.Add("IN".ToLower());
            Nations.Add("IO".ToLower());
            Nations.Add("IQ".ToLower());
            Nations.Add("IR".ToLower());
            Nations.Add("IS".ToLower());
            Nations.Add("IT".ToLower());
            Nations.Add("JM".ToLower());
            Nations.Add("JO".ToLower());
            Nations.Add("JP".ToLower());
            Nations.Add("KE".ToLower());
            Nations.Add("KG".ToLower());
            Nations.Add("KH".ToLower());
            Nations.Add("KI".ToLower());
            Nations.Add("KM".ToLower());
            Nations.Add("KN".ToLower());
            Nations.Add("KP".ToLower());
            Nations.Add("KR".ToLower());
            Nations.Add("KW".ToLower());
            Nations.Add("KY".ToLower());
            Nations.Add("KZ".ToLower());
            Nations.Add("LA".ToLower());
            Nations.Add("LB".ToLower());
            Nations.Add("LC".ToLower());
            Nations.Add("LI".ToLower());
            Nations.Add("LK".ToLower());
            Nations.Add("LR".ToLower());
            Nations.Add("LS".ToLower());
            Nations.Add("LT".ToLower());
            Nations.Add("LU".ToLower());
            Nations.Add("LV".ToLower());
            Nations.Add("LY".ToLower());
            Nations.Add("MA".ToLower());
            Nations.Add("MC".ToLower());
            Nations.Add("MD".ToLower());
            Nations.Add("MG".ToLower());
            Nations.Add("MH".ToLower());
            Nations.Add("MK".ToLower());
            Nations.Add("ML".ToLower());
            Nations.Add("MM".ToLower());
            Nations.Add("MN".ToLower());
            Nations.Add("MO".ToLower());
            Nations.Add("MP".ToLower());
            Nations.Add("MQ".ToLower());
            Nations.Add("MR".ToLower());
            Nations.Add("MS".ToLower());
            Nations.Add("MT".ToLower());
            Nations.Add("MU".ToLower());
            Nations.Add("MV".ToLower());
            Nations.Add("MW".ToLower());
            Nations.Add("MX".ToLower());
            Nations.Add("MY".ToLower());
            Nations.Add("MZ".ToLower());
            Nations.Add("NA".ToLower());
            Nations.Add("NC".ToLower());
            Nations.Add("NE".ToLower());
            Nations.Add("NF".ToLower());
            Nations.Add("NG".ToLower());
            Nations.Add("NI".ToLower());
            Nations.Add("NL".ToLower());
            Nations.Add("NO".ToLower());
            Nations.Add("NP".ToLower());
            Nations.Add("NR".ToLower());
            Nations.Add("NT".ToLower());
            Nations.Add("NU".ToLower());
            Nations.Add("NZ".ToLower());
            Nations.Add("OM".ToLower());
            Nations.Add("PA".ToLower());
            Nations.Add("PE".ToLower());
            Nations.Add("PF".ToLower());
            Nations.Add("PG".ToLower());
            Nations.Add("PH".ToLower());
            Nations.Add("PK".ToLower());
            Nations.Add("PL".ToLower());
            Nations.Add("PM".ToLower());
            Nations.Add("PN".ToLower());
            Nations.Add("PT".ToLower());
            Nations.Add("PR".ToLower());
            Nations.Add("PW".ToLower());
            Nations.Add("PY".ToLower());
            Nations.Add("QA".ToLower());
            Nations.Add("RE".ToLower());
            Nations.Add("RO".ToLower());
            Nations.Add("RU".ToLower());
            Nations.Add("RW".ToLower());
            Nations.Add("SA".ToLower());
            Nations.Add("SB".ToLower());
            Nations.Add("SC".ToLower());
            Nations.Add("SD".ToLower());
            Nations.Add("SE".ToLower());
            Nations.Add("SG".ToLower());
            Nations.Add("SH".ToLower());
            Nations.Add("SI".ToLower());
            Nations.Add("SJ".ToLower());
            Nations.Add("SK".ToLower());
            Nations.Add("SL".ToLower());
            Nations.Add("SM".ToLower());
            Nations.Add("SN".ToLower());
            Nations.Add("SO".ToLower());
            Nations.Add("SR".ToLower());
            Nations.Add("ST".ToLower());
            Nations.Add("SU".ToLower());
            Nations.Add("SV".ToLower());
            Nations.Add("SY".ToLower());
            Nations.Add("SZ".ToLower());
            Nations.Add("TC".ToLower());
            Nations.Add("TD".ToLower());
            Nations.Add("TF".ToLower());
            Nations.Add("TG".ToLower());
            Nations.Add("TH".ToLower());
            Nations.Add("TJ".ToLower());
            Nations.Add("TK".ToLower());
            Nations.Add("TM".ToLower());
            Nations.Add("TN".ToLower());
            Nations.Add("TO".ToLower());
            Nations.Add("TP".ToLower());
            Nations.Add("TR".ToLower());
            Nations.Add("TT".ToLower());
            Nations.Add("TV".ToLower());
            Nations.Add("TW".ToLower());
            Nations.Add("TZ".ToLower());
            Nations.Add("UA".ToLower());
            Nations.Add("UG".ToLower());
            Nations.Add("UK".ToLower());
            Nations.Add("UM".ToLower());
            Nations.Add("US".ToLower());
            Nations.Add("UY".ToLower());
            Nations.Add("UZ".ToLower());
            Nations.Add("VA".ToLower());
            Nations.Add("VC".ToLower());
            Nations.Add("VE".ToLower());
            Nations.Add("VG".ToLower());
            Nations.Add("VI".ToLower());
            Nations.Add("VN".ToLower());
            Nations.Add("VU".ToLower());
            Nations.Add("WF".ToLower());
            Nations.Add("WS".ToLower());
            Nations.Add("YE".ToLower());
            Nations.Add("YT".ToLower());
            Nations.Add("YU".ToLower());
            Nations.Add("ZA".ToLower());
            Nations.Add("ZM".ToLower());
            Nations.Add("ZR".ToLower());
            Nations.Add("ZW".ToLower());
            #endregion
        }

        /// <summary>
        /// 获得主域名
        /// </summary>
        public static string GetRootDomain(string domain)
        {
            // Null or empty input yields an empty string rather than an exception.
            if (string.IsNullOrEmpty(domain)) return "";
            // Lowercasing here makes the list lookups case-insensitive in effect, and it also
            // makes every returned value lowercase.
            domain = domain.ToLower();
            // RemoveEmptyEntries drops empty labels from leading, trailing or doubled dots, so
            // "example.com." splits into two labels. The returned string in the short cases below
            // is still the lowercased input, dots included.
            string[] tempStr = domain.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // One label, such as "localhost", has nothing to strip and is returned as given after
            // lowercasing.
            if (tempStr.Length == 1) return domain;
            // Two labels are treated as already being a root domain. For example, "Example.COM"
            // returns "example.com" without any list check.
            if (tempStr.Length == 2) return domain;
            // From here on there are at least three labels, so count is at least 2. The count-1
            // index used later stays in range even after the one decrement below.
            int count = tempStr.Length - 1;
            // temp collects the suffix part of the result, starting with the last label alone.
            string temp = tempStr[count];
            // Country path. When the last label is a country code, the root is built from that
            // code plus one or two labels before it.
            if (Nations.Contains(tempStr[count]))
            {
                if (PostFixList.Contains(tempStr[count - 1]))
                {
                    count--;
                    temp = tempStr[count] + "." + temp;
                }
            }
            else
            {
                // A last label that is in neither list is not recognized. The whole lowercased
                // input is returned, so "a.b.local" comes back as "a.b.local".
                if (!PostFixList.Contains(tempStr[count])) return domain;
            }
            // Prepends the label just before the suffix. For the generic path, "blog.example.org"
            // gives "example" + "." + "org". Labels are rejoined from the split, so any empty
            // labels removed earlier do not reappear.
            return tempStr[count - 1] + "." + temp;
        }
    }
}
