// Stands in for SharpDevelop: ICSharpCode.Core.StringParser, expanding ${res:key}, ${property:key}
// and ${env:name} in texts.
using System;
using System.Text;

namespace ICSharpCode.Core
{
	public static class StringParser
	{
		public static string Parse(string input)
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
				output.Append(GetValue(tag) ?? input.Substring(start, end - start + 1));
				pos = end + 1;
			}
			if (output == null) return input;
			output.Append(input, pos, input.Length - pos);
			return output.ToString();
		}

		static string GetValue(string tag)
		{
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
