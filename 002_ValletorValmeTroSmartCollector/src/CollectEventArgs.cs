/*
 * Carries the result of collecting one document for a column to CollectEventHandler subscribers;
 * success is derived solely from whether a document is present.
 */
using System;

namespace Valletor.ValmeTro.SmartCollector
{
    public delegate void CollectEventHandler(object sender, CollectEventArgs e);

    public class CollectEventArgs : EventArgs
    {
        public NewsDocument Document;
        public ColumnConfig Column;
        public bool Succeessed;
        public NewsDocument CollectDocument
        {
            get { return Document; }
        }
        public string Message;
        public CollectEventArgs(NewsDocument doc, ColumnConfig column)
        {
            this.Document = doc;
            this.Column = column;
            this.Succeessed = doc != null;
        }
        /// <summary>
        /// Chains with a null document, so a message-only instance always reports Succeessed as
        /// false.
        /// </summary>
        public CollectEventArgs(string message, ColumnConfig column) : this((NewsDocument)null, column)
        {
            this.Message = message;
        }
    }
}
