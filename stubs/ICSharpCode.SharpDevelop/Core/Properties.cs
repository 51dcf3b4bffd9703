// Stands in for SharpDevelop: ICSharpCode.Core.Properties, a key/value store (codon attributes and the
// PropertyService tree) kept as XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

namespace ICSharpCode.Core
{
	public class Properties
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public string this[string key] {
			get { return Convert.ToString(Get(key), CultureInfo.InvariantCulture) ?? ""; }
			set { Set(key, value); }
		}

		public int Count { get { lock (values) return values.Count; } }

		public ICollection<string> Keys { get { lock (values) return new List<string>(values.Keys); } }

		public bool Contains(string key)
		{
			lock (values) return values.ContainsKey(key);
		}

		public object Get(string key)
		{
			object o;
			lock (values) return values.TryGetValue(key, out o) ? o : null;
		}

		public void Set<T>(string key, T value)
		{
			lock (values) {
				if (value == null) values.Remove(key);
				else values[key] = value;
			}
		}

		public T Get<T>(string key, T defaultValue)
		{
			object o = Get(key);
			if (o == null) return defaultValue;
			if (o is T) return (T)o;
			try {
				string s = o as string;
				if (s != null) {
					T value = (T)ToValue(typeof(T), s);
					Set(key, value);
					return value;
				}
				return (T)Convert.ChangeType(o, typeof(T), CultureInfo.InvariantCulture);
			} catch (Exception ex) {
				LoggingService.Warn("Properties: cannot read " + key, ex);
				return defaultValue;
			}
		}

		static object ToValue(Type type, string s)
		{
			if (type.IsEnum) return Enum.Parse(type, s);
			return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(s);
		}

		static string ToText(object value)
		{
			TypeConverter c = TypeDescriptor.GetConverter(value.GetType());
			return c.ConvertToInvariantString(value);
		}

		public void WriteProperties(XmlWriter writer)
		{
			lock (values) {
				foreach (KeyValuePair<string, object> pair in values) {
					Properties child = pair.Value as Properties;
					if (child != null) {
						writer.WriteStartElement("Properties");
						writer.WriteAttributeString("name", pair.Key);
						child.WriteProperties(writer);
						writer.WriteEndElement();
					} else {
						writer.WriteStartElement("Property");
						writer.WriteAttributeString("key", pair.Key);
						writer.WriteAttributeString("value", ToText(pair.Value));
						writer.WriteEndElement();
					}
				}
			}
		}

		public void ReadProperties(XmlElement element)
		{
			foreach (XmlNode node in element.ChildNodes) {
				XmlElement el = node as XmlElement;
				if (el == null) continue;
				if (el.Name == "Properties") {
					Properties child = new Properties();
					child.ReadProperties(el);
					Set(el.GetAttribute("name"), child);
				} else if (el.Name == "Property") {
					Set(el.GetAttribute("key"), el.GetAttribute("value"));
				}
			}
		}

		public static Properties ReadFromAttributes(XmlElement element)
		{
			Properties p = new Properties();
			foreach (XmlAttribute a in element.Attributes) p[a.Name] = a.Value;
			return p;
		}
	}
}
