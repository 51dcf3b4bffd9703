// Stands in for SharpDevelop: ICSharpCode.Core.ResourceService, the string tables behind ${res:key}:
// the .resx/.resources files the .addin files name;
// a key found in none of them reads as itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;

namespace ICSharpCode.Core
{
	public static class ResourceService
	{
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		/// <summary>Loads a string table file (.resx, or compiled .resources).</summary>
		public static void RegisterStringsFile(string fileName)
		{
			IResourceReader reader = fileName.EndsWith(".resx", StringComparison.OrdinalIgnoreCase)
				? (IResourceReader)new System.Resources.ResXResourceReader(fileName)
				: new ResourceReader(fileName);
			using (reader) {
				lock (strings) {
					foreach (DictionaryEntry e in reader) {
						string s = e.Value as string;
						if (s != null) strings[(string)e.Key] = s;
					}
				}
			}
		}

		public static string GetString(string name)
		{
			lock (strings) {
				string s;
				return strings.TryGetValue(name, out s) ? s : name;
			}
		}
	}
}
