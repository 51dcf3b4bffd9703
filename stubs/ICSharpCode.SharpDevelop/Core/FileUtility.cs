// Stands in for SharpDevelop: ICSharpCode.Core.FileUtility (the program's root folder).
using System;
using System.IO;

namespace ICSharpCode.Core
{
	public static class FileUtility
	{
		/// <summary>The folder above the one holding the program (SharpDevelop keeps its exe in root\bin).</summary>
		public static string ApplicationRootPath {
			get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..")); }
		}
	}
}
