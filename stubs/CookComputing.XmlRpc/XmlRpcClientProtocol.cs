// Stand-in for CookComputing.XmlRpc (XML-RPC.NET): a small working XML-RPC client.
// A proxy class derives from XmlRpcClientProtocol, marks its methods with [XmlRpcMethod("name")]
// and calls Invoke("MethodName", args); the call is posted to Url (through Proxy, if set).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;

namespace CookComputing.XmlRpc
{
	[AttributeUsage(AttributeTargets.Method)]
	public class XmlRpcMethodAttribute : Attribute
	{
		public XmlRpcMethodAttribute() { }
		public XmlRpcMethodAttribute(string method) { Method = method; }
		public string Method { get; set; }
	}

	public class XmlRpcStruct : Hashtable
	{
	}

	public class XmlRpcException : Exception
	{
		public XmlRpcException(string message) : base(message) { }
	}

	public class XmlRpcClientProtocol
	{
		public string Url { get; set; }
		public IWebProxy Proxy { get; set; }
		public WebHeaderCollection Headers { get; } = new WebHeaderCollection();

		public object Invoke(string MethodName, params object[] Parameters)
		{
			MethodInfo mi = GetType().GetMethod(MethodName);
			if (mi == null)
				throw new XmlRpcException("Invoke on non-existent proxy method " + MethodName);
			var attr = (XmlRpcMethodAttribute)Attribute.GetCustomAttribute(mi, typeof(XmlRpcMethodAttribute));
			string rpcName = attr != null && !string.IsNullOrEmpty(attr.Method) ? attr.Method : MethodName;
			object result = Call(rpcName, Parameters ?? new object[0]);
			return Convert(result, mi.ReturnType);
		}

		protected object Call(string rpcName, object[] parameters)
		{
			var sb = new StringBuilder();
			using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				w.WriteStartElement("methodCall");
				w.WriteElementString("methodName", rpcName);
				w.WriteStartElement("params");
				foreach (object p in parameters)
				{
					w.WriteStartElement("param");
					WriteValue(w, p);
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndElement();
			}
			byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?>" + sb);

			var req = (HttpWebRequest)WebRequest.Create(Url);
			req.Method = "POST";
			req.ContentType = "text/xml";
			req.Headers.Add(Headers);
			if (Proxy != null)
				req.Proxy = Proxy;
			req.ContentLength = body.Length;
			using (Stream s = req.GetRequestStream())
				s.Write(body, 0, body.Length);
			var doc = new XmlDocument { XmlResolver = null };
			using (var resp = (HttpWebResponse)req.GetResponse())
			using (Stream rs = resp.GetResponseStream())
				doc.Load(rs);

			XmlNode fault = doc.SelectSingleNode("/methodResponse/fault/value");
			if (fault != null)
			{
				var f = ReadValue(fault) as Hashtable;
				int code = f != null && f["faultCode"] is int ? (int)f["faultCode"] : 0;
				throw new XmlRpcException("Server returned a fault exception: [" + code + "] " + (f == null ? "" : f["faultString"] as string));
			}
			XmlNode value = doc.SelectSingleNode("/methodResponse/params/param/value");
			if (value == null)
				throw new XmlRpcException("Response contains no value");
			return ReadValue(value);
		}

		static void WriteValue(XmlWriter w, object o)
		{
			w.WriteStartElement("value");
			if (o == null || o is string)
				w.WriteElementString("string", (string)o ?? "");
			else if (o is int || o is short || o is byte)
				w.WriteElementString("i4", System.Convert.ToString(o, CultureInfo.InvariantCulture));
			else if (o is bool)
				w.WriteElementString("boolean", (bool)o ? "1" : "0");
			else if (o is double || o is float || o is decimal)
				w.WriteElementString("double", System.Convert.ToString(o, CultureInfo.InvariantCulture));
			else if (o is DateTime)
				w.WriteElementString("dateTime.iso8601", ((DateTime)o).ToString("yyyyMMdd'T'HH':'mm':'ss"));
			else if (o is byte[])
				w.WriteElementString("base64", System.Convert.ToBase64String((byte[])o));
			else if (o is IDictionary)
			{
				w.WriteStartElement("struct");
				foreach (DictionaryEntry e in (IDictionary)o)
					WriteMember(w, e.Key.ToString(), e.Value);
				w.WriteEndElement();
			}
			else if (o is IEnumerable)
			{
				w.WriteStartElement("array");
				w.WriteStartElement("data");
				foreach (object item in (IEnumerable)o)
					WriteValue(w, item);
				w.WriteEndElement();
				w.WriteEndElement();
			}
			else
			{
				w.WriteStartElement("struct");
				foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					WriteMember(w, f.Name, f.GetValue(o));
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		static void WriteMember(XmlWriter w, string name, object value)
		{
			w.WriteStartElement("member");
			w.WriteElementString("name", name);
			WriteValue(w, value);
			w.WriteEndElement();
		}

		static object ReadValue(XmlNode value)
		{
			XmlElement e = null;
			foreach (XmlNode n in value.ChildNodes)
				if (n is XmlElement) { e = (XmlElement)n; break; }
			if (e == null)
				return value.InnerText;
			switch (e.Name)
			{
				case "i4":
				case "int":
					return int.Parse(e.InnerText.Trim(), CultureInfo.InvariantCulture);
				case "boolean":
					return e.InnerText.Trim() == "1";
				case "double":
					return double.Parse(e.InnerText.Trim(), CultureInfo.InvariantCulture);
				case "dateTime.iso8601":
					return DateTime.ParseExact(e.InnerText.Trim(), new[] { "yyyyMMdd'T'HH':'mm':'ss", "yyyy-MM-dd'T'HH':'mm':'ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
				case "base64":
					return System.Convert.FromBase64String(e.InnerText.Trim());
				case "struct":
					var st = new XmlRpcStruct();
					foreach (XmlNode m in e.SelectNodes("member"))
						st[m.SelectSingleNode("name").InnerText] = ReadValue(m.SelectSingleNode("value"));
					return st;
				case "array":
					var list = new ArrayList();
					foreach (XmlNode v in e.SelectNodes("data/value"))
						list.Add(ReadValue(v));
					return list.ToArray();
				default:
					return e.InnerText;
			}
		}

		static object Convert(object value, Type type)
		{
			if (type == typeof(void) || value == null || type.IsInstanceOfType(value))
				return value;
			if (type == typeof(string))
				return System.Convert.ToString(value, CultureInfo.InvariantCulture);
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
