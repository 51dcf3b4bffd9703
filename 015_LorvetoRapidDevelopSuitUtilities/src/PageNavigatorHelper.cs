/*
 * Ties PageNavigator to the current web request. It keeps one navigator per session under
 * SessionKey and feeds it the request URL and the referrer. Forward is called once per page
 * request, and BackwardURL and BackwardHyperLinker read the resulting back target.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;

namespace Lorveto.RapidDevelopSuit.Utilities
{
	/// <summary>
	/// 页面导航帮助类
    /// 会自动记录用户的浏览历史
	/// </summary>
	public class PageNavigatorHelper
	{
		/// <summary>
		/// SESSION 的 KEY
		/// </summary>
		public const string SessionKey = "PageNavigator";
		/// <summary>
		/// PageNavigator
		/// </summary>
		public static PageNavigator Navigator    
		{
			get
			{
				if (HttpContext.Current != null)
				{
					HttpSessionState session = HttpContext.Current.Session;
					// Created lazily on first access, so each session gets its own history from
					// its first request.
					if (session[SessionKey] == null)
					{
						session[SessionKey] = new PageNavigator();
					}

					return  (PageNavigator)session[SessionKey];
				}
				else
				{
					return null;
				}
			}
		}
		/// <summary>
		/// 前行
		/// </summary>
		public static string Forward()
		{
            if (HttpContext.Current != null)
            {
                string refererURL = "";
                string currentURL = "";
                if (HttpContext.Current.Request.Url != null)
                {
                    // Both URLs go through UrlPathEncode, so the stored and compared forms match;
                    // a missing referrer is compared as an empty string.
                    currentURL = HttpContext.Current.Server.UrlPathEncode(HttpContext.Current.Request.Url.OriginalString);
                }

                if (HttpContext.Current.Request.UrlReferrer != null)
                {
                    refererURL = HttpContext.Current.Server.UrlPathEncode(HttpContext.Current.Request.UrlReferrer.OriginalString);
                }
                Navigator.Forward(refererURL, currentURL);
            }

			return "";			
		}
		/// <summary>
		/// 取上一个URL
        /// 可能为NULL
		/// </summary>
		public static string BackwardURL
		{
			get { return Navigator.BackwardURL; }
		}

		/// <summary>
		/// 截断链接器
		/// </summary>
		public static string BackwardHyperLinker
		{
			get
			{
				if (Navigator.BackwardURL != null)
				{
					// The URL is attribute-encoded before going into href, and no link is produced
					// at all when there is no page to go back to.
					return string.Format("<a href=\"{0}\">{1}</a>", HttpUtility.HtmlAttributeEncode(Navigator.BackwardURL), "返回");
				}
				else
				{
					return "";
				}
			}
		}

	}
}
