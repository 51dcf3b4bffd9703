using System;

namespace Valletor.ValmeTro.SmartCollector
{
    public class CollectEventArgs : EventArgs
    {
        public NewsDocument Document;
        public ColumnConfig Column;
        public CollectEventArgs(NewsDocument doc, ColumnConfig column)
        {
            // The document and its column are passed together so handlers receive both in one
            // argument.
            this.Document = doc;
            this.Column = column;
        }
    }
}
