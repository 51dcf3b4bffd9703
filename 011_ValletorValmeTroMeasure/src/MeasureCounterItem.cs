/*
 * Times intervals between paired Start and End calls, keeping the latest interval and a running
 * total over all pairs. Start resets the latest interval to the MinValue marker, End measures it
 * and adds it to the total, and ToString reports both in milliseconds.
 */
using System;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// 测试计数器，单个项的测试计时器。
    /// </summary>
    public class MeasureCounterItem
    {
        /// <summary>
        /// 键值
        /// </summary>
        public string Key;

        private DateTime st;
        private DateTime et;

        /// <summary>
        /// 开始计时
        /// </summary>
        public void Start()
        {
            st = DateTime.Now;
            // Until End runs again, reading TimeSpan throws.
            ts = TimeSpan.MinValue;
        }

        /// <summary>
        /// 获得计时项的名称和总共执行时间。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            try
            {
                // If End has not followed Start, the getter throws and the catch returns the
                // message instead.
                return Key + "：" + this.TimeSpan.TotalMilliseconds + "/" + tsall.TotalMilliseconds;
            }
            catch (Exception e)
            {
                return Key + "：" + e.Message;
            }
        }

        private TimeSpan ts = TimeSpan.MinValue;
        /// <summary>
        /// 在调用Star和End后获得中间的时间。
        /// </summary>
        public TimeSpan TimeSpan
        {
            get
            {
                if (ts == TimeSpan.MinValue)
                {
                    throw new Exception("计时器未启动，不能获得计时信息。");
                }
                return ts;
            }
        }

        private TimeSpan tsall = TimeSpan.MinValue;

        /// <summary>
        /// 结束计时。
        /// </summary>
        public void End()
        {
            et = DateTime.Now;
            ts = et.Subtract(st);
            // The first End replaces the MinValue marker rather than adding to it, which would
            // give a negative total.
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
