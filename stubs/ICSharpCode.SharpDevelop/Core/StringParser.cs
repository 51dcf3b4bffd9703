// Stands in for SharpDevelop: ICSharpCode.Core.StringParser, expanding ${res:key}, ${property:key},
// ${env:name} and ${name} (from StringParser.Properties) in texts.
using System;
using System.Collections.Generic;
using System.Text;

namespace ICSharpCode.Core
{
	public static class StringParser
	{
		static readonly Dictionary<string, string> properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public static Dictionary<string, string> Properties { get { return properties; } }

		public static string Parse(string input)
		{
			return Parse(input, null);
		}

		/// <summary>customTags: pairs { name, value } tried before the other sources.</summary>
		public static string Parse(string input, string[,] customTags)
		{
			if (input == null) return null;
			int pos = 0;
			StringBuilder output = null;
			while (true) {
				int start = input.IndexOf("${", pos, StringComparison.Ordinal);
				if (start < 0) break;
				int end = input.IndexOf('}', start + 2);
				if (end < 0) break;
				if (output == null) output = new StringBuilder();
				output.Append(input, pos, start - pos);
				string tag = input.Substring(start + 2, end - start - 2);
				output.Append(GetValue(tag, customTags) ?? input.Substring(start, end - start + 1));
				pos = end + 1;
			}
			if (output == null) return input;
			output.Append(input, pos, input.Length - pos);
			return output.ToString();
		}

		static string GetValue(string tag, string[,] customTags)
		{
			if (customTags != null) {
				for (int i = 0; i < customTags.GetLength(0); i++)
					if (string.Equals(tag, customTags[i, 0], StringComparison.OrdinalIgnoreCase))
						return customTags[i, 1];
			}
			string value;
			if (properties.TryGetValue(tag, out value)) return value;
			int colon = tag.IndexOf(':');
			if (colon < 0) return null;
			string prefix = tag.Substring(0, colon), key = tag.Substring(colon + 1);
			switch (prefix.ToLowerInvariant()) {
				case "res":
					return ResourceService.GetString(key);
				case "property":
					return PropertyService.Get(key);
				case "env":
					return Environment.GetEnvironmentVariable(key);
			}
			return null;
		}
	}
}
