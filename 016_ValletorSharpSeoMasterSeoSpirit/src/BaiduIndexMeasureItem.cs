/*
 * Measures a keyword's search index by fetching a page from index.baidu.com and parsing numbers
 * out of its HTML, then turns the result into a coloured MeasureValue with display text.
 * GetMeasureImpl takes the keyword from a WhoisInfoMeasureParam and calls GetBaiduIndex, which
 * wraps GetIndex and turns any exception into 0. It then picks the class and text from the result:
 * 0 for not indexed, -2 for busy, and a positive number for a found index, which is also passed to
 * PostIndex. GetValueFromDB rebuilds the class and text of a stored value through
 * GetBaiduIndexDisplayText.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

using System.Text.RegularExpressions;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public partial class BaiduIndexMeasureItem : MeasureItem
    {
        /// <summary>
        /// The last stored index, shown as GetMeasureImpl shows it.
        /// </summary>
        protected override Valletor.ValmeTro.Measure.MeasureValue GetValueFromDB()
        {
            MeasureValue mv = base.GetValueFromDB();
            if (mv != null)
            {
                // The stored DValue is cast to int, so any fraction is dropped, and every value
                // that isn't positive gets bg_red here, including -2, which GetMeasureImpl shows
                // in yellow.
                int index = (int)mv.DValue;
                mv.Class = index > 0 ? "bg_green" : "bg_red";
                mv.HtmlText = new MeasureHtmlValue("best", GetBaiduIndexDisplayText(index));
            }
            return mv;
        }

        /// <summary>
        /// Any negative value other than -2, such as -1, falls through to the last label.
        /// </summary>
        public static string GetBaiduIndexDisplayText(int index)
        {
            if (index > 0) return index.ToString();
            if (index == 0) return "未收录";
            if (index == -2) return "系统忙碌";
            return "未抓取";
        }

        /// <summary>
        /// A failed fetch or parse, including a FormatException from Convert.ToInt32, gives 0, so a
        /// failure looks the same as a keyword with no index.
        /// </summary>
        public static int GetBaiduIndex(string keyword)
        {
            try
            {
                return GetIndex(keyword);
            }
            catch
            {
                return 0;
            }

        }

        private static int GetIndex(string keyword)
        {
            // The keyword goes into the query string in GB2312, as the index site reads it.
            string Url = string.Concat("http://index.baidu.com/main/word.php?word=", System.Web.HttpUtility.UrlEncode(keyword, System.Text.Encoding.GetEncoding(936)));

            string html = HttpService.GetHtml(Url, "gb2312");
            // The page redirects to an error page when the service is busy.
            if (html.IndexOf("url=http://index.baidu.com/main/error.html") != -1)
            {
                //系统忙碌
                return -2;

            }

            // Each match is one table cell: group a is the text inside the font tag, and group b
            // is the text after it up to the end of the cell.
            string pattern = @"<td align=""center"" class=""body""><font face=""Mathematica1"">(?<a>.*?)</font>(?<b>.*?)</td>";
            MatchCollection mc = Regex.Matches(html, pattern);

            string pattern2 = @"<span style=""display:block"">(?<a>.*?)</span><br>";
            MatchCollection mc2 = Regex.Matches(html, pattern2, RegexOptions.IgnoreCase);
            List<string> numStr = new List<string>();
            List<string> strNum = new List<string>();
            foreach (Match m in mc2)
            {
                // The width in each span's style is captured; strNum keeps it as found and numStr
                // keeps it padded to two characters ("1" becomes "01"), at the same position in
                // both lists.
                string pattern3 = @".+?px; width: (?<a>.+?)px; ";

                Match m2 = Regex.Match(m.Value, pattern3, RegexOptions.IgnoreCase);
                string numString = m2.Groups["a"].Value;

                strNum.Add(numString);
                numStr.Add(numString.PadLeft(2, '0'));
            }

            List<int> listIndex = new List<int>();
            foreach (Match m in mc)
            {

                string tempValue = m.Groups["a"].Value;
                // A cell whose group a holds another such font tag is recorded as 0, which keeps
                // listIndex in step with the cells.
                if (tempValue.IndexOf("<font face=\"Mathematica1\">") != -1)
                {
                    listIndex.Add(0);
                    continue;
                }
                string lastValue = m.Groups["b"].Value;
                tempValue = tempValue + lastValue;


                // When the cell text ends in a comma and a padded width, lastValue becomes the
                // unpadded width, and a later match overwrites an earlier one; otherwise lastValue
                // stays group b.
                for (int i = 0; i < numStr.Count; i++)
                {
                    string tempStr = numStr[i];
                    if (tempValue.EndsWith("," + tempStr))
                    {
                        lastValue = strNum[i];
                    }
                }


                if (lastValue == "0")
                {
                    listIndex.Add(0);
                    continue;
                }
                int theIndex = 0;

                // The last two characters are dropped; with a="56" and b="12", "5612" becomes
                // "56", and case "12" below makes it 560.
                tempValue = tempValue.Substring(0, tempValue.Length - 2);


                // lastValue sets how many zeros are appended before parsing: none for "1", one to
                // four for the listed groups, and any other value gives 0.
                switch (lastValue)
                {
                    case "1":
                        theIndex = Convert.ToInt32(tempValue);
                        break;
                    case "12":
                    case "19":
                    case "20":
                    case "21":
                    case "22":
                    case "24":

                        theIndex = Convert.ToInt32(tempValue + "0");
                        break;
                    case "26":
                    case "25":
                    case "29":

                        theIndex = Convert.ToInt32(tempValue + "00");
                        break;
                    case "36":
                    case "34":
                    case "39":

                        theIndex = Convert.ToInt32(tempValue + "000");
                        break;
                    case "50":
                        theIndex = Convert.ToInt32(tempValue + "0000");
                        break;
                    default:
                        theIndex = 0;
                        break;

                }
                listIndex.Add(theIndex);
            }

            // Scans from the fourth cell and returns the first nonzero index whose cell two or
            // three places earlier is 0; for [7,0,0,0,560] the loop reaches i=4 and returns 560,
            // and fewer than four cells gives 0.
            for (int i = 3; i < listIndex.Count; i++)
            {

                if (listIndex[i] != 0 && (listIndex[i - 2] == 0 || listIndex[i - 3] == 0))
                {
                    return listIndex[i];
                }
            }

            return 0;
        }

        private static void PostIndex(string keyword, int index)
        {
            BaiduIndexPostFactory bipm = null;
            bipm = new BaiduIndexPostFactory(NumberToBaiduIndexType.B);

            bipm.GetBaiduIndex(keyword);
        }

        protected override Valletor.ValmeTro.Measure.MeasureValue GetMeasureImpl()
        {
            // Without a WhoisInfoMeasureParam there is no keyword, so null is returned.
            WhoisInfoMeasureParam wimp = Param as WhoisInfoMeasureParam;
            if (wimp == null) return null;
            int index = GetBaiduIndex(wimp.Key);
            MeasureValue mv = new MeasureValue(this, Param);
            // This text is kept only for a negative index other than -2, and the class is then
            // left as constructed.
            string subject = "未抓取";
            // The branches are checked in order, so the first one that matches sets the colour and
            // text; the special values come before any other positive index.
            if (index == 0)
            {
                mv.Class = "bg_red";
                subject = "未收录";
            }
            else if (index == -2)
            {
                mv.Class = "bg_yellow";
                subject = "系统忙碌";
            }
            else if (index == 30)
            {
                PostIndex(wimp.Key, index);
                mv.Class = "bg_yellow";
                subject = "30";
            }
            else if (index == 31)
            {
                PostIndex(wimp.Key, index);
                mv.Class = "bg_yellow";
                subject = "31";
            }
            else if (index > 0)
            {
                PostIndex(wimp.Key, index);
                subject = index.ToString();
                mv.Class = "bg_green";

            }
            // The stored value is the index itself; the text is what the page shows.
            mv.Value = index.ToString();
            mv.HtmlText = new MeasureHtmlValue("best", subject);
            mv.Version = 10;
            mv.Badness = 200;
            mv.Priority = 200;
            mv.FilterText = subject;
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // Returns the text that GetMeasureImpl or GetValueFromDB put in HtmlText, so mv must
            // carry one.
            return mv.HtmlText.Value; ;
        }

        public override string Description
        {
            get { return "此量度为当前搜索关键词的大概搜索指数。"; }
        }
    }
}
