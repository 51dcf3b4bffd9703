/*
 * Implements IContent with an empty constructor; ContentType always returns an empty string.
 */
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    public class LogContent : IContent
    {
        public LogContent()
        {
        }

        public string ContentType
        {
            get { return ""; }
        }
    }
}
