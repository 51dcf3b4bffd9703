/*
 * A wall-clock timer: Start records a start time, and End stores the elapsed span and adds it to a
 * running total. ToString reports the last span and the total in milliseconds. TimeSpan.MinValue
 * marks "not yet measured" for both spans.
 */
using System;

namespace Valletor.SharpSeoMaster.Core
{
    public class CounterItem
    {
        public string Key;
        private DateTime st;
        private DateTime et;
        private TimeSpan ts = TimeSpan.MinValue;
        private TimeSpan tsall = TimeSpan.MinValue;
        public void Start()
        {
            this.st = System.DateTime.Now;
            // Clears the last span, so reading TimeSpan between Start and End throws.
            this.ts = TimeSpan.MinValue;
        }
       
        public override string ToString()
        {
            try
            {
                // Reading the TimeSpan property throws when no End has followed Start, and the
                // catch then puts that message in the text.
                return Key + "：" + TimeSpan.TotalMilliseconds + "/" + tsall.TotalMilliseconds;
            }
            catch (Exception er)
            {
                return Key + "：" + er.Message;
            }
        }

        public TimeSpan TimeSpan
        {
            get
            {
                if (ts==TimeSpan.MinValue)
                {
                    throw new Exception("计时器未启动，不能获得计时信息。");
                }
                return ts;
            }

        }
        public void End()
        {
            et = System.DateTime.Now;
            ts = et.Subtract(st);
            // The first End replaces the MinValue marker rather than adding to it.
            if (tsall == TimeSpan.MinValue)
            {
                tsall = ts;
            }
            else
            {
                tsall += ts;
            }
        }
    }
}
