/*
 * Keeps named timers in one process-wide instance, keyed by string. Start creates a CounterItem on
 * the first use of a key and starts it. End stops the existing item, and GetCounterInfo reports
 * all of them. A key must be started before it is ended.
 */
using System;

using System.Collections.Generic;
using System.Text;

using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// 一个简单的计时器
    /// </summary>
    public class SharpCounter
    {

        #region  singgleton  
        //申明一个静态私有的实列  
        private static SharpCounter instance = new SharpCounter();
        public static SharpCounter Instance
        {
            //只有get访问器，外部只能读取，不能赋值  
            get
            {
                return instance;
            }
        }
        #endregion


        /// <summary>
        /// Start and End lock this dictionary while they look up or add entries; GetCounter returns
        /// null for an unknown key.
        /// </summary>
        Dictionary<string, CounterItem> items = new Dictionary<string, CounterItem>();
        public CounterItem GetCounter(string key)
        {

            if (items.ContainsKey(key))
            {
                return items[key];
            }
            return null;
        }

        public void Start(string key)
        {
            lock (items)
            {
                CounterItem counterItem = GetCounter(key);
                if (counterItem == null)
                {
                    counterItem = new CounterItem();
                    counterItem.Key = key;
                    items.Add(key, counterItem);
                }
                // Starting an existing key again reuses the same CounterItem instead of replacing
                // it.
                counterItem.Start();
            }
        }

        public void End(string key)
        {
            lock (items)
            {
                CounterItem counterItem = GetCounter(key);
                if (counterItem == null)
                {
                    // Ending a key that was never started throws rather than creating a timer.
                    throw new Exception("Key："+key+"，计时器从未启动。");
                }
                counterItem.End();
            }



        }


        /// <summary>
        /// Builds one line per counter from CounterItem.ToString; with no counters the result is an
        /// empty string.
        /// </summary>
        public string GetCounterInfo()
        {

            StringBuilder sb = new StringBuilder();
            foreach (string key in items.Keys)
            {
                sb.AppendLine(items[key].ToString());
            }

            return sb.ToString();
        }

    }
}
