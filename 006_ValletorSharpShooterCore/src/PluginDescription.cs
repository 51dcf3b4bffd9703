/*
 * Holds a plugin's name, description and list of files as plain settable properties. The
 * constructor starts Files as an empty list, but the setter can replace it with anything,
 * including null.
 */
using System.IO;
using System.Collections.Generic;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Description of PluginDescription.
	/// </summary>
	public class PluginDescription
	{
		
		List<FileInfo> files;
		string name;
		string description;
		
		
		public List<FileInfo> Files {
			get {return files;}
			set { files = value;}
		}
		
		public string Name {
			get {return name;}
			set { name = value;}
		}
		
		public string Description {
			get {return description;}
			set { description = value;}
		}
		
		public PluginDescription()
		{
			Files = new List<FileInfo>();
		}
	}
}
