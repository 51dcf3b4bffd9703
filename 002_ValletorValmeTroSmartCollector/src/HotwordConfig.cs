/*
 * Holds hotword groups and the rules for turning keywords in article text into links.
 * ReplaceKeyword flattens every group's items and counts each keyword's replacements through
 * ProcessReplacedText. While the total is above LimitKeywordNum, it redraws a shorter random
 * keyword list and counts again. The keywords that are left are then replaced by their items'
 * links, either once or at every match depending on SameWordOnce.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valletor.ValmeTro.SmartCollector
{
	public class HotwordConfig
	{
		private List<HotwordGroup> groups = new List<HotwordGroup>();

		public List<HotwordGroup> Groups
		{
			get
			{
				return groups;
			}
			set
			{
				groups = value;
			}
		}

		/// <summary>
		/// Defaults to 2; ReplaceKeyword keeps looping while the replacement total is above this value.
		/// </summary>
		private int limitKeywordNum = 2;
		public int LimitKeywordNum
		{
			get
			{
				return limitKeywordNum;
			}
			set
			{
				limitKeywordNum = value;
			}
		}
		/// <summary>
		/// Defaults to true: each keyword then counts at most once and is replaced only at its
		/// first match, while false counts and replaces every match.
		/// </summary>
		private bool sameWordOnce = true;
		public bool SameWordOnce
		{
			get
			{
				return sameWordOnce;
			}
			set
			{
				sameWordOnce = value;
			}
		}

		/// <summary>
		/// Only the two settings are copied; the clone holds the same Groups list object, so
		/// changes to its groups also show in this config.
		/// </summary>
		public HotwordConfig Clone()
		{
			HotwordConfig newConfig = new HotwordConfig();
			newConfig.LimitKeywordNum = this.LimitKeywordNum;
			newConfig.SameWordOnce = this.SameWordOnce;
			newConfig.Groups = this.Groups;
			return newConfig;
		}

		public HotwordConfig()
		{ }

		/// <summary>
		/// Builds a new list on every read, with items in group order; items repeated across groups
		/// are all kept.
		/// </summary>
		public List<HotwordItem> HotwordItems
		{
			get
			{
				var items = new List<HotwordItem>();
				foreach (var group in groups)
				{
					items.AddRange(group.Items);
				}
				return items;
			}
		}

		public string ReplaceKeyword(string content)
		{
			return ReplaceKeyword(content, this.HotwordItems);
		}

		public string ReplaceKeyword(string content, List<HotwordItem> items)
		{
			// lstKey only tells whether any item exists; with no items the content comes back
			// unchanged.
			List<string> lstKey = new List<string>();
			foreach (var item in items)
			{
				lstKey.Add("(" + item.Keyword + ")");
			}
			string Txt = "";
			if (lstKey.Count > 0)
			{
				int TotalCount = 0;
				///总替换次数    
				string[] RepTxt = new string[items.Count];   ////每个关键词替换的次数

				/////获取所有替换文本的关键字出现总次数  
				foreach (var item in items)
				{
					// Txt holds the keyword list as newline-separated text, and both the narrowing
					// loop and the final replacement read it.
					Txt += item.Keyword + "\r\n";
				}
				this.ProcessReplacedText(content, Txt, ref RepTxt, ref TotalCount);


				if (TotalCount > 0)
				{
					//如果替换全部关键词的次数超过了您设置的单篇文章最大关键词替换次数，则不停地按[替换词随机顺序]进行(全部7个4个替换减1遍)替换处理，直至达到判断条件 
					if (TotalCount > LimitKeywordNum)
					{
						// Each pass drops blank entries and draws one pick fewer than the entries
						// left, and picks may repeat, so the list shrinks until the total fits.
						// Example: A, B and C found once each, limit 2, SameWordOnce: total 3,
						// draw two, and B,A gives 2 and stops, while C,C gives 1.
						do
						{

							//进行替换处理 
							int n = 0;
							string[] arrKey = Txt.Split('\r', '\n');
							List<string> list = new List<string>();
							foreach (string str in arrKey)
							{
								if (str.Trim() != "")
								{
									list.Add(str);
								}
							}
							Random ran = new Random();
							arrKey = list.ToArray();
							list = new List<string>();
							while (n < arrKey.Length - 1)
							{
								//生成一个随机数  
								int MyKey = ran.Next(arrKey.Length);
								string MyKeyNumStr = arrKey[MyKey];
								list.Add(MyKeyNumStr);
								n += 1;
							}

							////取出随机顺序的替换词，此时的"序号"已经被打乱 
							string txtRan = "";
							foreach (string str in list)
							{
								txtRan += str + "\r\n";
							}
							Txt = txtRan;

							ProcessReplacedText(content, txtRan, ref RepTxt, ref TotalCount);

						} while (TotalCount > LimitKeywordNum);
					} ///Loop 直到总替换次数 <= 单篇文章最大关键词替换次数限制  "--------> 重复替换终止条件结束

					//把选中的关键词替换为链接
					List<string> done = new List<string>();
					// Final pass: blank entries and keywords already handled are skipped.
					foreach (string key in Txt.Split('\r', '\n'))
					{
						if (key.Trim() == "" || done.Contains(key))
							continue;
						done.Add(key);
						// Find compares keywords exactly, while the regex matches
						// case-insensitively and escapes the keyword so its characters are taken
						// literally.
						HotwordItem item = items.Find(x => x.Keyword == key);
						var regex = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(key), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
						// A count of 1 replaces the first match and -1 replaces all of them; each
						// link is already in content when the next keyword is searched.
						content = regex.Replace(content, item.GetLink(), SameWordOnce ? 1 : -1);
					}
				}
			}
			return content;
		}




		/// <summary>
		/// Counts the replacements each keyword will make in haveUpdateP: its case-insensitive matches,
		/// one with SameWordOnce, none for a repeat of a keyword. Counts go in RepTxt by position after
		/// blanks and repeats are removed, and TotalCount is reset to their sum.
		/// </summary>
		private void ProcessReplacedText(string haveUpdateP, string newArticleP, ref string[] RepTxt, ref int TotalCount)
		{
			string[] arrKey = newArticleP.Split('\r', '\n');
			List<string> lst = new List<string>();
			foreach (string str in arrKey)
			{
				if (str.Trim() != "")
				{
					lst.Add(str);
				}
			}
			arrKey = lst.Distinct().ToArray();

			TotalCount = 0;
			for (int i = 0; i < arrKey.Length; i++)
			{
				//匹配此关键词在文章中的个数 
				System.Text.RegularExpressions.MatchCollection mt = System.Text.RegularExpressions.Regex.Matches(haveUpdateP, "(" + System.Text.RegularExpressions.Regex.Escape(arrKey[i]) + ")", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				// Example: a keyword found 3 times counts 1 with SameWordOnce and 3 without it.
				int count = SameWordOnce ? Math.Min(mt.Count, 1) : mt.Count;
				RepTxt[i] = count.ToString();
				TotalCount += count;
			}
		}
	}
}
