using System.Threading;

namespace Valletor.SharpSeoMaster.Common
{
    public static class CollectForm
    {
        /// <summary>
        /// Runs the tamper check of every site once more, in the background.
        /// </summary>
        public static void CollectOnce()
        {
            Thread t = new Thread(delegate() { Valletor.ValmeTro.Measure.Function.Tamperproof.DoTamperproof(); });
            t.IsBackground = true;
            t.Start();
        }
    }
}
