using System.Collections.Generic;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// What a batch query hands back to the main window: its entries by input line.
    /// </summary>
    public class BatchQueryResult
    {
        public BatchQueryResult()
        {
            TemplateResults = new Dictionary<string, string>();
        }

        public Dictionary<string, string> TemplateResults { get; private set; }
    }
}
