using System;
using System.Threading;
using System.Windows.Forms;

namespace Valletor.ValmeTro.Measure
{
    public static class ThreadQueueHelper
    {
        /// <summary>
        /// Spaces queued engine queries a minute apart; the window keeps answering meanwhile.
        /// </summary>
        public static void WaitInMinutes()
        {
            DateTime end = DateTime.Now.AddMinutes(1);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }
    }
}
