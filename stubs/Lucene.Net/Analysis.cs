// Stand-in for Lucene.Net 2.x, namespace Lucene.Net.Analysis: the analyzer / token stream / token API
// that 005 (KeywordHitsCounter) and 002 (TaskManager, RecommendManager) call. Served Lucene.Net 4.8 has
// another API (IncrementToken), so this keeps the 2.x form; the real segmenting is done by the analyzers
// that derive from it (IKAnalyzerNet hands on to jieba.NET).
using System.IO;

namespace Lucene.Net.Analysis
{
    /// <summary>Turns text into a stream of tokens.</summary>
    public abstract class Analyzer
    {
        public abstract TokenStream TokenStream(string fieldName, TextReader reader);
    }

    /// <summary>2.x token stream: Next() gives the next token, or null at the end.</summary>
    public abstract class TokenStream
    {
        public abstract Token Next();
    }

    /// <summary>A term with its offsets in the source text.</summary>
    public class Token
    {
        private string termText;
        private int startOffset;
        private int endOffset;

        public Token(string text, int start, int end)
        {
            termText = text;
            startOffset = start;
            endOffset = end;
        }

        public string TermText()
        {
            return termText;
        }

        public int StartOffset()
        {
            return startOffset;
        }

        public int EndOffset()
        {
            return endOffset;
        }
    }
}
