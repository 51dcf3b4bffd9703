/*
 * Turns an HTML fragment into plain text as a string processor, and saves or restores itself as
 * Base64-encoded XML. Process wraps the input before converting it, and gives the input back
 * unchanged if the conversion throws.
 */
using System.Collections.Generic;
using System.Text;
using Lorveto.RapidDevelopSuit.Utilities;
namespace Valletor.ValmeTro.Core
{
    public class InnerTextProcessor : AbstractStringProcessor
    {
        public override string ID
        {
            get { return "获取InnerText"; }
        }
        public override bool Edit()
        {
            return true;
        }
        public override string Process(string source, List<string> parameters)
        {
            try
            {
                Html2Text txt = new Html2Text();
                // The xml wrapper gives the converter one root element, whatever fragment the
                // source holds.
                return txt.ConvertHtml("<xml>" + source + "</xml>");
            }
            catch
            {
                // On any exception the original string is returned, so callers get text and not an
                // exception.
                return source;
            }
        }
        public override IStringProcessor Deserialize(string content)
        {
            // This reverses Serialize: the Base64 text is decoded first, then the XML is
            // deserialized.
            StringBuilder testxml = new StringBuilder(XmlSerializationHelper.DecodeBase64(content));
            return XmlSerializationHelper.DeserializeObject<InnerTextProcessor>(testxml);
        }
        public override string Serialize()
        {
            return XmlSerializationHelper.EncodeBase64(XmlSerializationHelper.SerializeObject(this));
        }
    }
}
