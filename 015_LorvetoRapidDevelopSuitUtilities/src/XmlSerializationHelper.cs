/*
 * Converts objects to and from XML text with XmlSerializer, working over strings, files and
 * readers, and adds UTF-8 Base64 helpers for strings. The generic DeserializeObject overloads cast
 * the result of the Type-based ones. The file and StringBuilder forms open a reader, pass it to a
 * reader overload and close it in a finally block.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Lorveto.RapidDevelopSuit.Utilities 
{
	/// <summary>
	/// XML串行化工具
	/// </summary>
	public class XmlSerializationHelper
	{
		/// <summary>
		/// 序列化为文本
		/// </summary>
		public static string SerializeObject(object value)
		{

			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			StringBuilder sb = new StringBuilder();  
			TextWriter writer = new StringWriter(sb);
			// The serializer is built for the runtime type, so a derived object is written as its
			// own type. Writing through a StringWriter makes the XML declaration report utf-16.
			XmlSerializer xmlSerializer = new XmlSerializer(value.GetType());

			xmlSerializer.Serialize(writer, value);

			return sb.ToString();
		}

		/// <summary>
		/// 文件IO序列化类
		/// </summary>
		public static string SerializeObject(object value, string filename)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			else if (filename == null)
			{
				throw new ArgumentNullException("filename");
			}
			else
			{
				// The text is built before the file is touched, so a serialization failure leaves
				// the file unchanged.
				string xml = SerializeObject(value);  
				File.WriteAllText(filename, xml);
				return xml;
			}
		}

		public static T DeserializeObject<T>(string filename) 
		{
			return (T)DeserializeObject(filename, typeof(T));
		}

		public static T DeserializeObject<T>(StringBuilder content)
		{
			return (T)DeserializeObject(content, typeof(T));
		}

		public static T DeserializeObject<T>(TextReader reader)
		{
			return (T)DeserializeObject(reader, typeof(T));
		}
		public static T DeserializeObject<T>(StreamReader reader)
		{
			return (T)DeserializeObject(reader, typeof(T));
		}


		/// <summary>
		/// 文件串行化
		/// </summary>
		public static object DeserializeObject(string filename, Type objectType)
		{
			if (filename == null)
			{
				throw new ArgumentNullException("filename");
			}

			//将文件读成流
			StreamReader reader = File.OpenText(filename);
			object obj = null;

			try
			{
				//调用重载函数
				obj = DeserializeObject(reader, objectType);
			}
			finally
			{
				reader.Close();
			}
			return obj;
		}

		public static object DeserializeObject(StringBuilder content, Type objectType)
		{
			Assertion.IsNotNull(content, "content");

			TextReader reader = new StringReader(content.ToString());
			object obj = null;

			try
			{
				//调用重载函数
				obj = DeserializeObject(reader, objectType);
			}
			finally
			{
				reader.Close();
			}
			return obj;
		}
		/// <summary>
		/// 文本串行化
		/// </summary>
		public static object DeserializeObject(TextReader reader, Type objectType)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			if (objectType == null)
			{
				throw new ArgumentNullException("objectType");
			}

			//创建XmlSerializer实例
			XmlSerializer xmlSerializer = new XmlSerializer(objectType);

			//调用Deserialize方法反序列化对象
			object des = xmlSerializer.Deserialize(XmlReader.Create(reader));
			return des;
		}


		/// <summary>
		/// 文件串行化
		/// </summary>
		public static object DeserializeObject(StreamReader reader, Type objectType)
		{
			// A StreamReader argument would also match the TextReader overload, but overload
			// resolution picks this more specific one; its body does the same work.
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			if (objectType == null)
			{
				throw new ArgumentNullException("objectType");
			}

			//创建XmlSerializer实例
			XmlSerializer xmlSerializer = new XmlSerializer(objectType);

			//调用Deserialize方法反序列化对象
			object des = xmlSerializer.Deserialize(XmlReader.Create(reader));
			return des;
		}

		/// <summary>
		/// 文本转为 UTF-8 的 Base64 编码（null 视为空串）
		/// </summary>
		public static string EncodeBase64(string value)
		{
			// For example, "A" is the byte 0x41 and encodes to "QQ==".
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? ""));
		}

		/// <summary>
		/// 还原 EncodeBase64 的结果（null 视为空串）
		/// </summary>
		public static string DecodeBase64(string value)
		{
			// Input that is not valid Base64 makes Convert.FromBase64String throw a
			// FormatException.
			return Encoding.UTF8.GetString(Convert.FromBase64String(value ?? ""));
		}
		
	}
}
