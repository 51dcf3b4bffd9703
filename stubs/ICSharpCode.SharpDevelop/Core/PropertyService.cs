// Stands in for SharpDevelop: ICSharpCode.Core.PropertyService, the global settings kept in an XML file
// under the config directory, and the data/config directory names.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace ICSharpCode.Core
{
	public static class PropertyService
	{
		static string configDirectory;
		static string dataDirectory;
		static string propertyFileName = "SharpDevelopProperties.xml";
		static Properties properties = new Properties();

		/// <summary>The tree of all global settings.</summary>
		public static Properties Properties { get { return properties; } }

		/// <summary>Where the settings file lives (default: the user's application data folder).</summary>
		public static string ConfigDirectory {
			get {
				return configDirectory ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SharpDevelop");
			}
		}

		/// <summary>The program's data folder (default: "data" in the install folder).</summary>
		public static string DataDirectory {
			get {
				return dataDirectory ?? Path.Combine(FileUtility.ApplicationRootPath, "data");
			}
		}

		public static void InitializeService(string configDirectory, string dataDirectory, string propertiesName)
		{
			PropertyService.configDirectory = configDirectory;
			PropertyService.dataDirectory = dataDirectory;
			propertyFileName = propertiesName + ".xml";
			properties = new Properties();
			Load();
		}

		static string FileName { get { return Path.Combine(ConfigDirectory, propertyFileName); } }

		public static void Load()
		{
			if (!File.Exists(FileName)) return;
			try {
				XmlDocument doc = new XmlDocument();
				doc.Load(FileName);
				properties.ReadProperties(doc.DocumentElement);
			} catch (XmlException ex) {
				LoggingService.Warn("Cannot load " + FileName, ex);
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(ConfigDirectory);
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
			using (XmlWriter writer = XmlWriter.Create(FileName, settings)) {
				writer.WriteStartElement("Properties");
				properties.WriteProperties(writer);
				writer.WriteEndElement();
			}
		}

		public static string Get(string property)
		{
			return properties[property];
		}

		public static T Get<T>(string property, T defaultValue)
		{
			return properties.Get(property, defaultValue);
		}

		public static void Set<T>(string property, T value)
		{
			properties.Set(property, value);
		}
	}
}
