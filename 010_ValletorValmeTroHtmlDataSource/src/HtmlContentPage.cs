/*
 * A page that can fetch with a cookie and user agent, choosing its reader by whether it sits under
 * an HtmlDataSource.
 */
namespace Valletor.ValmeTro.HtmlDataSource
{
	public class HtmlContentPage: HtmlPage
	{
		string cookieData;
		string useragent;
		
		public HtmlContentPage()
		{
			
		}

		/// <summary>
		/// With no data source ancestor, a new reader is built on each call. Otherwise a non-empty
		/// cookie replaces the data source's shared reader, which changes it for every page using
		/// it, before the base lookup returns that reader.
		/// </summary>
		public override Valletor.ValmeTro.Core.DataReader GetDataReader()
		{
			HtmlDataSource dataSource = this.GetParent<HtmlDataSource>();
			if(dataSource == null)
			{
				if(this.CookieData != "")
				{
					return new HttpDataReaderWithCookie(this.CookieData, this.Useragent);
				}else{
					return new HttpDataReader();
				}
			}
			if(!string.IsNullOrEmpty(this.CookieData))
			{
				dataSource.DataReader = new HttpDataReaderWithCookie(this.CookieData, this.Useragent);
			}
			return base.GetDataReader();
		}
		
		public string CookieData {
			get {
				return cookieData;
			}
			set {
				cookieData = value;
			}
		}
		
		public string Useragent {
			get {
				return useragent;
			}
			set {
				useragent = value;
			}
		}
	}
}
