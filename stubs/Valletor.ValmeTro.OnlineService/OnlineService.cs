// Stand-in for the online login / licence web service behind Valletor.ValmeTro.Online.RemoteProxy.
// It always refuses: no log-on, no licence data, no upload. The program then runs unregistered.
using System;

namespace Valletor.ValmeTro.Online.Service
{
    public class OnlineService
    {
        public bool Login(string systemInfo, out DateTime serverTime)
        {
            serverTime = DateTime.MinValue;
            return false;
        }

        public bool QueryProInfo(string systemInfo, out DateTime overtime, out DateTime installDateTime)
        {
            overtime = DateTime.MinValue;
            installDateTime = DateTime.MinValue;
            return false;
        }

        public bool UpdateProInfo(string userName, string systemInfo, string softName, DateTime logTime, string cpu, string memory)
        {
            return false;
        }
    }
}
