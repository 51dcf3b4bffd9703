/*
 * Pairs a URL with its content and an expiry time set sixty seconds after creation.
 */
namespace Valletor.SharpSeoMaster.Core
{
	using System;
	public class UrlContent
	{
	    public UrlContent()
	    {
	        
	    }
	    public string url;
        public string content;
	    public DateTime expiretime=DateTime.Now.AddSeconds(60);
	}
}
