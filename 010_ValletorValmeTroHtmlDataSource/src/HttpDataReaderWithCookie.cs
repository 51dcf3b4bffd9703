using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Fetches pages sending the page's cookie and user agent.
	/// </summary>
	public class HttpDataReaderWithCookie : DataReader
	{
		string cookie;
		string userAgent;

		public HttpDataReaderWithCookie(string cookie, string userAgent)
		{
			this.cookie = cookie;
			this.userAgent = userAgent;
		}

		public override string getContent(string url, string encoding)
		{
			if ((encoding ?? "").Trim() == "") encoding = null;
			return HttpService.GetHtml(url, encoding, cookie, userAgent);
		}
	}
}
