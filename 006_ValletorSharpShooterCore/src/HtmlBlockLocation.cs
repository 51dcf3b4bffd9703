/*
 * Cuts one block out of an HTML string and strips script elements from it. StartTag and EndTag are
 * optional and only move the search position. StartWith and EndWith mark the block itself, and
 * StartIndex and EndIndex choose which of their occurrences count. IncludeTag decides whether the
 * StartWith and EndWith text stays in the result. Any exception is logged and gives an empty
 * string.
 */
using System;

namespace Valletor.SharpShooter.Core
{
    /// <summary>
    /// 根据开始标记和结束标记，提取HTML块
    /// </summary>
    public class HtmlBlockLocation:ICloneable
    {
		private bool isIncludeTag=false;
		
		public bool IncludeTag {
			get { return isIncludeTag; }
			set { isIncludeTag = value; }
		}
		private string startTag = "";

        public string StartTag
        {
            get { return startTag; }
            set { startTag = value; }
        }
        private string endTag = "";

        public string EndTag
        {
            get { return endTag; }
            set { endTag = value; }
        }
        private string startWith = "";

        public string StartWith
        {
            get { return startWith; }
            set { startWith = value; }
        }
        private string endWith = "";

        public string EndWith
        {
            get { return endWith; }
            set { endWith = value; }
        }
        /// <summary>
        /// 1-based: which occurrence of StartWith starts the block. A value of 1 or less takes the
        /// first.
        /// </summary>
        private int startIndex = 1;

        public int StartIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }
        /// <summary>
        /// 1-based count of EndWith occurrences after the start that the block runs through. A
        /// value of 1 or less stops at the first.
        /// </summary>
        private int endIndex = 1;

        public int EndIndex
        {
            get { return endIndex; }
            set { endIndex = value; }
        }

        public HtmlBlockLocation()
        {
        	// Overrides the false field initializer, so a new location keeps the markers by
        	// default.
        	IncludeTag = true;
        }
        public string GetBlock(string content)
        {
            try
            {
				int searchPos=0;
				int startPos=0;
                int endPos=0;

                if ((StartTag != null) && StartTag != "")
                {
                    // A StartTag that isn't found is ignored, and the search starts at the
                    // beginning.
                    searchPos = content.IndexOf(StartTag);
                    if (searchPos < 0)
                    {
                        searchPos = 0;
                    }
                    else
                    {
                        searchPos += StartTag.Length;//跳过开始标志
                    }
                }

                if ((startWith != null) && StartWith != "")
                {
                    startPos = content.IndexOf(StartWith, searchPos);
                    // Each pass moves to the next occurrence past the current one. If the last
                    // search misses, startPos stays -1, Substring throws, and the catch returns
                    // empty.
                    for (int i = 1; i < StartIndex; i ++ )
                    {
                        if (startPos == -1)
                        {
                            return "";
                        }
                        startPos = content.IndexOf(StartWith, startPos+StartWith.Length);
                    }                    
                }

                endPos = content.Length;
                searchPos = startPos + startWith.Length;

                if ((EndTag != null) && EndTag != "")
                {
                    searchPos = content.IndexOf(EndTag, startPos + startWith.Length);
                    if (searchPos > 0)
                    {
                        searchPos += EndTag.Length;//跳过结束标志
                    }
                }

                if ((EndWith != null) && EndWith != "")
                {
                    endPos = content.IndexOf(EndWith, searchPos);
                    if (endPos == -1)
                    {
                        return "";
                    }
					// endPos points just past the marker. Example: for
					// '<div><b>x</b><b>y</b></div>' with StartWith '<b>', EndWith '</b>' and
					// StartIndex 2, startPos is 13 and endPos is 17+4=21, giving '<b>y</b>'.
					endPos += EndWith.Length;//跳过结束标志
                    for (int i = 1; i < EndIndex; i ++ )
                    {
                        endPos = content.IndexOf(EndWith, endPos);
                        if (endPos == -1)
                        {
                            return "";
                        }
						endPos += EndWith.Length;//跳过结束标志
                    }                    
                }




                // Trims the markers off both ends. In the example above, startPos becomes 16 and
                // endPos 17, giving 'y'.
                if (!IncludeTag) {
                	startPos += startWith.Length;
                	endPos -= endWith.Length;
                }

                content = content.Substring(startPos, endPos - startPos);
                return FilterScript(content);
            }
            catch (Exception ex)
            {
                ICSharpCode.Core.LoggingService.Error("GetBlock Error", ex);
                return "";
            }
        }
        /// <summary>
        /// Removes the first script element, from '&lt;script' through '&lt;/script&gt;' (9
        /// characters), ignoring case, and recurses until none is left. An opening tag with no
        /// closing tag ends the filtering, and the content is returned as is.
        /// </summary>
        public string FilterScript(string content)
        {
            int startIndex = content.IndexOf("<script", StringComparison.OrdinalIgnoreCase);
            if (startIndex >= 0)
            {
                int endIndex = content.IndexOf("</script>", startIndex, StringComparison.OrdinalIgnoreCase);
                if (endIndex >= startIndex)
                {
                    content = content.Substring(0, startIndex) + content.Substring(endIndex + 9);
                    return FilterScript(content);
                }
            }
            return content;
        }
    
		#region ICloneable 成员

        public object Clone()
        {
            // A shallow copy is enough, since every field is a string, int or bool.
            return base.MemberwiseClone();
        }

		#endregion
	}
}
