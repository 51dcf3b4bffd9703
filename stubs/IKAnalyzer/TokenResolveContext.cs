// Stand-in for IKAnalyzer.TokenResolveContext (the IK segmenter's token walker), as 002 KeywordTools
// calls it: ctor(text), Success, Token.TokenText, Next(). Word segmentation is handed on to jieba.NET.
using System.Collections.Generic;
using JiebaNet.Segmenter;

namespace IKAnalyzer
{
    /// <summary>One word of the text.</summary>
    public class TokenInfo
    {
        private readonly string tokenText;

        public TokenInfo(string tokenText)
        {
            this.tokenText = tokenText;
        }

        public string TokenText { get { return tokenText; } }
    }

    /// <summary>Walks the words of a text: Token is the current word while Success is true.</summary>
    public class TokenResolveContext
    {
        private static JiebaSegmenter segmenter;
        private static readonly object locker = new object();
        private readonly List<TokenInfo> tokens = new List<TokenInfo>();
        private int position;

        public TokenResolveContext(string content)
        {
            lock (locker)
            {
                if (segmenter == null)
                {
                    segmenter = new JiebaSegmenter();
                }
                foreach (JiebaNet.Segmenter.Token word in segmenter.Tokenize(content ?? "", TokenizerMode.Default))
                {
                    tokens.Add(new TokenInfo(word.Word));
                }
            }
        }

        public bool Success { get { return position < tokens.Count; } }

        public TokenInfo Token { get { return Success ? tokens[position] : null; } }

        public void Next()
        {
            position++;
        }
    }
}
