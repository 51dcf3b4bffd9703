using System.Collections.Generic;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// The URL parameter kinds registered on the add-in path, found by name.
	/// </summary>
	public class UrlParameterFactory
	{
		public const string PATH = "/ValmeTro/HtmlDataSource/UrlParameters";
		static UrlParameterFactory instance;
		List<IUrlParameter> parameters;

		UrlParameterFactory()
		{
			parameters = AddInTree.BuildItems<IUrlParameter>(PATH, this, false);
		}

		public static UrlParameterFactory Instance {
			get {
				lock (typeof(UrlParameterFactory)) {
					if (instance == null)
						instance = new UrlParameterFactory();
					return instance;
				}
			}
		}

		public List<IUrlParameter> Parameters {
			get { return parameters; }
		}

		/// <summary>
		/// The registered prototype of that name, or null.
		/// </summary>
		public IUrlParameter GetParameter(string name)
		{
			foreach (IUrlParameter p in parameters) {
				if (p.Name == name)
					return p;
			}
			return null;
		}
	}
}
