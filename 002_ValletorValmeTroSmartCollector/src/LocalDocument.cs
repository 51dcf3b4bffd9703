using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 本地文章库：每篇文章按地址存为一个 XML 文件。
	/// </summary>
	public class LocalDocument
	{
		private static readonly LocalDocument instance = new LocalDocument();
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(NewsDocument));

		public static LocalDocument Instance
		{
			get { return instance; }
		}

		public string Folder
		{
			get { return CollectorSetting.DocumentFolder; }
		}

		private string GetFile(string url)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(url));
				return Path.Combine(Folder, BitConverter.ToString(hash).Replace("-", "") + ".xml");
			}
		}

		public void Save(NewsDocument doc)
		{
			Directory.CreateDirectory(Folder);
			using (StreamWriter sw = new StreamWriter(GetFile(doc.Url), false, Encoding.UTF8))
			{
				serializer.Serialize(sw, doc);
			}
		}

		public NewsDocument Load(string url)
		{
			string file = GetFile(url);
			if (!File.Exists(file))
				return null;
			using (StreamReader sr = new StreamReader(file, Encoding.UTF8))
			{
				return serializer.Deserialize(sr) as NewsDocument;
			}
		}

		/// <summary>
		/// 某网站（或其某栏目）的全部本地文章
		/// </summary>
		public System.Collections.Generic.List<NewsDocument> LoadAll(string siteName, string columnId)
		{
			var list = new System.Collections.Generic.List<NewsDocument>();
			if (!Directory.Exists(Folder))
				return list;
			foreach (string file in Directory.GetFiles(Folder, "*.xml"))
			{
				NewsDocument doc;
				using (StreamReader sr = new StreamReader(file, Encoding.UTF8))
				{
					doc = serializer.Deserialize(sr) as NewsDocument;
				}
				if (doc != null && doc.SiteName == siteName && (columnId == null || doc.ColumnID == columnId))
					list.Add(doc);
			}
			list.Sort((a, b) => a.collectTime.CompareTo(b.collectTime));
			return list;
		}
	}
}
