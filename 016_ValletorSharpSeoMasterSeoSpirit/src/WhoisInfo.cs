/*
 * Caches whois data for a domain as an XML file named after the domain in a "whois" folder under
 * SqliteHelper.DataDirectory. The constructor loads that file if it exists. If the loaded
 * RefreshDate is more than 30 days old, it fetches fresh data from the web, applies it, stamps the
 * date and rewrites the file. Both the cache file and the web reply are read by LoadByXml, which
 * maps child elements onto public fields by name through reflection.
 */
using System;
using System.Text;
using Valletor.ValmeTro.Core;
using System.Xml.Serialization;
using System.Xml;
using System.Net;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    [DontEncoding]
    public class WhoisInfo : Locatable
    {
        public string domain;
        public string RegistrationDate;
        public string ExpirationDate;
        public string Email;
        public string Status;
        public string RegistrantName;
        public string Content;
        /// <summary>
        /// Stays DateTime.MinValue when no cache file exists, so a domain with no cache always
        /// triggers Refresh.
        /// </summary>
        public DateTime RefreshDate;


        public WhoisInfo()
        {
            
        }
        public static WhoisInfo GetWhoisInfo(string domain)
        {
            return new WhoisInfo(domain);

        }

        public WhoisInfo(string domain)
        {
            LoadByPath(GetMemFilePathByDomain(domain));

            // Example: data cached on the 1st is refetched on the first construction after the
            // 31st.
            if (RefreshDate.AddDays(30) < DateTime.Now)
            {
                // Set before Refresh because the fetch and the cache path both read this field.
                this.domain = domain;
                this.Refresh();
                             

            }
            // Covers the path where the cache is fresh and Refresh was skipped.
            this.domain = domain;

           

        }
        public  void Save()
        {
            this.SaveToPath(GetMemFilePathByDomain(domain));
        }

        /// <summary>
        /// The cache file of the domain, beside the measure databases.
        /// </summary>
        private static string GetMemFilePathByDomain(string domain)
        {
            return Path.Combine(Path.Combine(SqliteHelper.DataDirectory, "whois"), domain + ".xml");
        }

        private void LoadByPath(string path)
        {
            if (File.Exists(path))
            {
                LoadByXml(File.ReadAllText(path));
            }
        }

        private void SaveToPath(string path)
        {
            // Creates the "whois" folder on first save; an existing file is overwritten in UTF-8.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (StreamWriter w = new StreamWriter(path, false, Encoding.UTF8))
            {
                new XmlSerializer(typeof(WhoisInfo)).Serialize(w, this);
            }
        }

        /// <summary>
        /// Fills each field from the child element of the same name (any case).
        /// </summary>
        private void LoadByXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                // The name match ignores case. Elements with no matching field, or matching a
                // field that is neither string nor DateTime, are skipped.
                FieldInfo f = GetType().GetField(node.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (f != null && f.FieldType == typeof(string))
                {
                    f.SetValue(this, node.InnerText.Trim());
                }
                else if (f != null && f.FieldType == typeof(DateTime))
                {
                    // RoundtripKind keeps the date's Kind as written, so a saved RefreshDate reads
                    // back the same.
                    f.SetValue(this, XmlConvert.ToDateTime(node.InnerText, XmlDateTimeSerializationMode.RoundtripKind));
                }
            }
        }
        private string GetDomainInfoByHichina(string domain)
        {
            string str = "";

            try
            {
                string url = "http://reg.registrar.example/info-domain.php?domain=" + domain;

                WebResponse wr = HttpWebRequest.Create(url).GetResponse();
                Stream s = wr.GetResponseStream();
                // The reply is decoded with code page 936.
                StreamReader reader = new StreamReader(s, Encoding.GetEncoding(936));

                str = reader.ReadToEnd();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(UtilHelper.DelSharpPhraseForXml(str));
                // Returns the root element's XML so that Refresh can pass it straight to
                // LoadByXml.
                return doc.DocumentElement.OuterXml;



            }
            catch (Exception ee)
            {
                // Errors reach Refresh, which reports them.
                throw ee;
            }

        }
        private string GetDomainInfoByWebMasterHome(string domain)
        {
            return null;
        }
        /// <summary>
        /// A failed lookup only shows an error, and the fields keep whatever was loaded from the
        /// cache file. A good one is cached with its date.
        /// </summary>
        public void Refresh()
        {
            try
            {
                // RefreshDate and Save run only if the fetch and load succeed.
                this.LoadByXml(GetDomainInfoByHichina(this.domain));
                this.RefreshDate = DateTime.Now;
                this.Save();
            }
            catch (Exception ex)
            {
                UtilityHelper.ShowError("更新名称域名失败"+ex.Message+ex.StackTrace);
            }
        }
    }
}
