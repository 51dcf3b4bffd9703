using System;
using System.Diagnostics;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public static class ExceptionExtension
    {
        /// <summary>
        /// Writes the exception to the debug trace.
        /// </summary>
        public static void ToLog(this Exception ex)
        {
            Trace.WriteLine(ex.ToString());
        }
    }
}
