using System.Collections.Generic;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// A kind of URL template parameter, written {Name|serialized settings} in a URL.
	/// </summary>
	public interface IUrlParameter
	{
		string Name { get; }
		List<string> GetAllValues(ThreadContext context);
		IUrlParameter Deserialize(string content);
		string Serialize();
		bool ShowEditor();
		IUrlParameter NewInstance();
	}
}
