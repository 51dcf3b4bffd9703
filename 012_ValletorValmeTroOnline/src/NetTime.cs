using System;

namespace Valletor.ValmeTro.Online
{
    /// <summary>
    /// The time of the licence server, kept as an offset to the local clock once a log-on told it.
    /// </summary>
    public class NetTime
    {
        public TimeSpan Offset { get; set; }

        public DateTime Now
        {
            get { return DateTime.Now + Offset; }
        }
    }
}
