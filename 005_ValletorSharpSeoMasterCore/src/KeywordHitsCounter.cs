/*
 * Counts how often each multi-character word occurs in the visible text of an HTML string. The
 * HTML is converted to plain text, split into words by the IK analyzer and tallied in a
 * dictionary. The tallies are then copied into a set of KeywordHit entries.
 */
using System;
using Lucene.Net.Analysis;

using Valletor.ValmeTro.Core;
using IKAnalyzerNet;
using Wintellect.PowerCollections;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// 关键字统计分析器
    /// </summary>
    public class KeywordHitsCounter
    {
        public static OrderedSet<KeywordHit> GetHits(string contents, string keyword)
        {


            OrderedDictionary<string, int> map = new OrderedDictionary<string, int>();
            Html2Text t = new Html2Text();
            string content = t.ConvertHtml(contents);
            int count = content.Replace(" ", "").Length;
            Analyzer sa = new IKAnalyzer();
            TokenStream ts = sa.TokenStream("", new System.IO.StringReader(content));
            // Loops until Next returns null and skips single-character tokens, so the tokens seo,
            // a, seo, tool leave seo at 2 and tool at 1; empty text gives an empty set.
            Token text = ts.Next();
            while (text != null)
            {
                //如果长度为1
                if (text.TermText().Length == 1)
                {
                    text = ts.Next();
                    continue;
                }
                if (!map.ContainsKey(text.TermText()))
                {
                    map.Add(text.TermText(), 0);
                }
                map[text.TermText()]++;
                text = ts.Next();
            }
            OrderedSet<KeywordHit> items = new OrderedSet<KeywordHit>();
            foreach (String term in map.Keys)
            {
                items.Add(new KeywordHit(term, map[term]));
            }
            return items;
        }
    }
}
