/*
 * Holds a message with its help text and link, plus the single persisted DocumentTemplateConfig
 * whose DisableList is stored through the cache.
 */
using System.Collections.Generic;

using Valletor.ValmeTro.Core;
namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// Message, help text and help link.
	/// </summary>
	public class HelpInfo
	{
		public string Message;
		public string HelpText;
		public string HelpUrl;
		public HelpInfo(string message, string helptext, string helpurl)
		{
			this.Message = message;
			this.HelpText = helptext;
			this.HelpUrl = helpurl;
		}
	}
	
	public class DocumentTemplateConfig : Locatable
	{
		
		public List<string> DisableList;

		static DocumentTemplateConfig instance;
		public void Save()
		{
			CacheManager<DocumentTemplateConfig>.Instance.Save(this);
		}
		
		
		/// <summary>
		/// 保存的配置，没有时为新配置
		/// </summary>
		public static DocumentTemplateConfig Instance
		{
			get
			{
				if (instance == null)
				{
					// Takes the first cached config, or a new one with an empty DisableList when
					// the cache has none. It is kept in the static field, so later reads return
					// that same object without asking the cache again.
					instance = CacheManager<DocumentTemplateConfig>.Instance.GetAll().Find(x => true) ?? new DocumentTemplateConfig { DisableList = new List<string>() };
				}
				return instance;
			}
		}
	}
}
