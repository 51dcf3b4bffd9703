/*
 * Runs IKAnalyzer's TokenResolveContext over the text and keeps, in order and with duplicates,
 * each token whose trimmed text is exactly four characters.
 */
using System;
using System.Collections.Generic;
using IKAnalyzer;

namespace Valletor.ValmeTro.SmartCollector
{
    public class KeywordTools
    {
        public static List<string> SpilitKeywords(string content)
        {
            List<string> rvt = new List<string>();
            TokenResolveContext trc = new TokenResolveContext(content);
            while (trc.Success)
            {
                string word = trc.Token.TokenText.Trim();
                // The trim comes first, so " 中国人民 " is kept as four characters, while a
                // three-character token is dropped.
                if (word != string.Empty && word.Length == 4)
                {
                    rvt.Add(word);
                }

                trc.Next();
            }

            return rvt;
        }
    }
}
