// Stands in for SharpDevelop: ICSharpCode.Core.ResourceService, the string tables behind ${res:key}:
// tables the add-ins register (embedded .resources, or .resx/.resources files named in a .addin);
// a key found in none of them reads as itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;

namespace ICSharpCode.Core
{
	public static class ResourceService
	{
		static readonly List<ResourceManager> managers = new List<ResourceManager>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static void RegisterStrings(string baseResourceName, Assembly assembly)
		{
			RegisterNeutralStrings(new ResourceManager(baseResourceName, assembly));
		}

		public static void RegisterNeutralStrings(ResourceManager stringManager)
		{
			lock (managers) managers.Add(stringManager);
		}

		/// <summary>Loads a string table file (.resx, or compiled .resources).</summary>
		public static void RegisterStringsFile(string fileName)
		{
			IResourceReader reader = fileName.EndsWith(".resx", StringComparison.OrdinalIgnoreCase)
				? (IResourceReader)new System.Resources.ResXResourceReader(fileName)
				: new ResourceReader(fileName);
			using (reader) {
				lock (managers) {
					foreach (DictionaryEntry e in reader) {
						string s = e.Value as string;
						if (s != null) strings[(string)e.Key] = s;
					}
				}
			}
		}

		public static string GetString(string name)
		{
			lock (managers) {
				string s;
				if (strings.TryGetValue(name, out s)) return s;
				foreach (ResourceManager m in managers) {
					try {
						s = m.GetString(name);
					} catch (MissingManifestResourceException) {
						s = null;
					}
					if (s != null) return s;
				}
			}
			return name;
		}
	}
}
