/*
 * Builds display labels for XML DOM objects, and every object gets image index zero.
 */
using System.Xml;

using Valletor.ValmeTro.Nface;
namespace Valletor.ValmeTro.Core
{
	public class XmlLabelProvider : LabelProvider
	{
		public override string getText(object obj)
		{
            if (obj is XmlText)
            {
                return ".";
            }
            else if (obj is XmlAttribute)
            {
                // XmlText and XmlAttribute derive from XmlNode, so they are checked before it; an
                // attribute named id shows as "@id".
                return "@" + (obj as XmlAttribute).Name;
            }
            else if (obj is XmlNode)
            {
                return (obj as XmlNode).Name;
            }
            else return obj.ToString();
		}

		public override int getImageIndex(object obj)
		{
            return 0;
		}
	}
}
