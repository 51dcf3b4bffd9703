// Stand-in for IKAnalyzerNet.IKAnalyzer, the IK Chinese analyzer for Lucene.Net (2.x API), as 005
// KeywordHitsCounter uses it. Word segmentation is handed on to jieba.NET (JiebaSegmenter.Tokenize);
// like a Lucene analyzer it drops spaces and punctuation and gives English terms in lower case.
using System.Collections.Generic;
using System.IO;
using JiebaNet.Segmenter;
using Lucene.Net.Analysis;
using Token = Lucene.Net.Analysis.Token;

namespace IKAnalyzerNet
{
    public class IKAnalyzer : Analyzer
    {
        private static JiebaSegmenter segmenter;
        private static readonly object locker = new object();

        public override TokenStream TokenStream(string fieldName, TextReader reader)
        {
            string text = reader.ReadToEnd();
            List<Token> tokens = new List<Token>();
            IEnumerable<JiebaNet.Segmenter.Token> words;
            lock (locker)
            {
                if (segmenter == null)
                {
                    segmenter = new JiebaSegmenter();
                }
                words = new List<JiebaNet.Segmenter.Token>(segmenter.Tokenize(text, TokenizerMode.Default));
            }
            foreach (JiebaNet.Segmenter.Token word in words)
            {
                string term = word.Word.Trim();
                if (IsTerm(term))
                {
                    tokens.Add(new Token(term.ToLowerInvariant(), word.StartIndex, word.EndIndex));
                }
            }
            return new IKTokenStream(tokens);
        }

        private static bool IsTerm(string word)
        {
            foreach (char c in word)
            {
                if (char.IsLetterOrDigit(c))
                {
                    return true;
                }
            }
            return false;
        }

        private class IKTokenStream : TokenStream
        {
            private readonly List<Token> tokens;
            private int position;

            public IKTokenStream(List<Token> tokens)
            {
                this.tokens = tokens;
            }

            public override Token Next()
            {
                if (position >= tokens.Count)
                {
                    return null;
                }
                return tokens[position++];
            }
        }
    }
}
