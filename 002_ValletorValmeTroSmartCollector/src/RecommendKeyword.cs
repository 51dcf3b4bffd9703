/*
 * Holds one recommended keyword, its position in the list, and its link addresses.
 */
#region Using directives

using System;
using System.Collections.Generic;
#endregion

namespace Valletor.ValmeTro.SmartCollector
{
    public class RecommendKeyword
    {
        public string Keyword;
        public int Index;

        public List<string> Url;
    }
}
