/*
 * Keeps a browsing history like a browser's back stack, as a list of URLs and a cursor into it.
 * Forward uses the referrer and the current URL to decide whether a request is a repeat, a step
 * back or a new page. The class is marked serializable, which lets session state hold it.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

#endregion 


namespace Lorveto.RapidDevelopSuit.Utilities
{
    /// <summary>
    /// 页面导航对象。 会自动记录用户的浏览历史
    /// </summary>
	[Serializable]
	public class PageNavigator
	{
	    /// <summary>
		/// 队列
	    /// </summary>
		private List<string> _urlQueue = new List<string>();
		/// <summary>
		/// 位置
	    /// </summary>
		private int _position = -1;

		private void Push(string url)
		{
            // Entries after the cursor are dropped before adding: [A,B,C] at position 1 followed
            // by Push(D) gives [A,B,D] at position 2.
            _urlQueue = _urlQueue.GetRange(0, _position + 1);
			_urlQueue.Add(url);
			_position++;
		}

        /// <summary>
        /// 返回URL
        /// </summary>
		public string BackwardURL
		{
			get 
			{
				// The entry before the cursor is the page to go back to. With fewer than two pages
				// there is none, and null is returned.
				if (_position >= 1)
					return _urlQueue[_position - 1];
				else
					return null;
			}
		}

        /// <summary>
        /// 之
        /// </summary>
        /// <param name="refererURL"></param>
        /// <param name="currentURL"></param>
		public void Forward(string refererURL, string currentURL)
		{
            // Histories of two or more pages are handled here. With an empty history (position -1)
            // or a single page, the else branch pushes the URL unless it equals the entry at the
            // cursor.
            if (_position >= 1)
            {
                // don't dup
                if (_urlQueue[_position] == currentURL)
                {
                    return;
                }

                // go back
                if (_urlQueue[_position] == refererURL && _urlQueue[_position - 1] == currentURL)
                {
                    _position--;
                }
                // PostBack or create Empty History Navigate
                else
                {
                    Push(currentURL);
                }
            }
            else if (_position < 0 || _urlQueue[_position] != currentURL)
            {
                Push(currentURL);
            }
		}
	}
}
