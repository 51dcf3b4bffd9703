// Stands in for SharpDevelop: ICSharpCode.Core.FileUtility (the program's root folder).
using System;
using System.IO;

namespace ICSharpCode.Core
{
	public static class FileUtility
	{
		/// <summary>The install folder: the one holding the program, its add-ins and its data folder.</summary>
		public static string ApplicationRootPath {
			get { return Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory); }
		}
	}
}
