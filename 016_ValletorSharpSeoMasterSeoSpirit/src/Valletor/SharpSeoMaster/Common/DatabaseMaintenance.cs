using System.Collections.Generic;

namespace Valletor.SharpSeoMaster.Common
{
    /// <summary>
    /// What the user decided on tamper messages (ignore, delete, restore) and which meters of a
    /// site raise an alarm.
    /// </summary>
    public class DatabaseMaintenance
    {
        private static readonly Dictionary<string, string> decisions = new Dictionary<string, string>();
        private static readonly Dictionary<string, bool> alarms = new Dictionary<string, bool>();

        public void DealTamperproofMsg(string siteName, int measureType, string action, string measureInfo)
        {
            lock (decisions)
            {
                decisions[siteName + "|" + measureType + "|" + measureInfo] = action;
            }
        }

        public string GetDecision(string siteName, int measureType, string measureInfo)
        {
            string action;
            lock (decisions)
            {
                return decisions.TryGetValue(siteName + "|" + measureType + "|" + measureInfo, out action) ? action : null;
            }
        }

        public void SetMeterResultAlarm(bool alarm, string siteName, int meterType)
        {
            lock (alarms)
            {
                alarms[siteName + "|" + meterType] = alarm;
            }
        }

        public void CleanTamperproofData()
        {
            lock (decisions)
            {
                decisions.Clear();
            }
            lock (alarms)
            {
                alarms.Clear();
            }
        }
    }
}
