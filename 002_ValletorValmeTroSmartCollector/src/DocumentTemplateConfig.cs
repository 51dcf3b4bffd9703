using System.Collections.Generic;

using Valletor.ValmeTro.Core;
namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// Message, help text and help link; the constructor does not assign the fields, so they stay
	/// null.
	/// </summary>
	public class HelpInfo
	{
		public string Message;
		public string HelpText;
		public string HelpUrl;
		public HelpInfo(string message, string helptext, string helpurl)
		{
		}
	}
	
	public class DocumentTemplateConfig : Locatable
	{
		
		public List<string> DisableList;

		static DocumentTemplateConfig instance;
		public void Save()
		{
		}
		
		
		/// <summary>
		/// Always null here, so callers must not dereference Instance without a check.
		/// </summary>
		public static DocumentTemplateConfig Instance
		{
			get { return null; }
		}
	}
}
