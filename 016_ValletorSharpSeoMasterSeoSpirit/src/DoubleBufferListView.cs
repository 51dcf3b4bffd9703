using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// A list view drawn double-buffered (rows added from the crawl while it paints).
    /// </summary>
    public class DoubleBufferListView : ListView
    {
        public DoubleBufferListView()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// Runs action on each row on the list's own thread.
        /// </summary>
        public void ItemForeach(System.Action<ListViewItem> action)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { ItemForeach(action); }));
                return;
            }
            foreach (ListViewItem item in Items)
                action(item);
        }
    }
}
