/*
 * Holds page-test settings: site root, cookie, encoding, user agent, and a default value. They
 * live in one lazily loaded object. Instance asks XmlSerializer for a stored copy on first access,
 * and Save writes the current values back.
 */
using System.Text;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    public class PageValueTestProperty : Locatable
    {
        public string SiteRoot;
        public string Cookie;
        public string Encoding;
        public string Useragent;
        public string DefaultValue;
        private static PageValueTestProperty instance;
        public void Save()
        {
            XmlSerializer.Serialize(this);
        }
        public static PageValueTestProperty Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = XmlSerializer.Deserialize(typeof(PageValueTestProperty)) as PageValueTestProperty;
                    // Falls back to a fresh object with null fields when deserializing returns
                    // nothing of this type.
                    if (instance == null)
                    {
                        instance = new PageValueTestProperty();
                    }
                }
                return instance;
            }
        }
        public PageValueTestProperty()
        {
        }
    }
}
