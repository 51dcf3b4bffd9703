using System.Text;
using Lorveto.RapidDevelopSuit.Utilities;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// XML reading for downloaded documents, over the suite's XmlSerializationHelper.
    /// </summary>
    public class XmlHelper
    {
        public T Deserialize<T>(string xml)
        {
            return XmlSerializationHelper.DeserializeObject<T>(new StringBuilder(xml));
        }
    }
}
