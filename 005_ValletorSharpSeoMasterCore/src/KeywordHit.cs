using System;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// One term of a page and how often it occurs. Sorts by count, most frequent first, then by
    /// term, so a set of hits reads as a frequency list.
    /// </summary>
    public class KeywordHit : IComparable<KeywordHit>
    {
        private string term;
        private int count;

        public KeywordHit(string term, int count)
        {
            this.term = term;
            this.count = count;
        }

        public string Term
        {
            get { return term; }
        }

        public int Count
        {
            get { return count; }
        }

        public int CompareTo(KeywordHit other)
        {
            if (other.count != count)
            {
                return other.count.CompareTo(count);
            }
            return string.CompareOrdinal(term, other.term);
        }

        public override string ToString()
        {
            return term + "(" + count + ")";
        }
    }
}
