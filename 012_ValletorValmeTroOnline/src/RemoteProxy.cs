using System;
using Valletor.ValmeTro.Online.Entity;
using Valletor.ValmeTro.Online.Service;

namespace Valletor.ValmeTro.Online
{
    /// <summary>
    /// The program's side of the online licence service: log-on state, server time, licence data.
    /// </summary>
    public static class RemoteProxy
    {
        private static readonly OnlineService service = new OnlineService();
        private static readonly NetTime netTime = new NetTime();
        private static OnlineState onlineState = OnlineState.离线并计算过期时间失败;

        public static OnlineState OnlineState
        {
            get { return onlineState; }
        }

        public static NetTime NetTime
        {
            get { return netTime; }
        }

        /// <summary>
        /// Logs this machine on; a refused log-on leaves the program offline with no expiry known.
        /// </summary>
        public static OnlineState Connect()
        {
            DateTime serverTime;
            if (service.Login(LocalProxy.GetSystemInfo(), out serverTime))
            {
                netTime.Offset = serverTime - DateTime.Now;
                onlineState = OnlineState.在线;
            }
            else
            {
                onlineState = OnlineState.离线并计算过期时间失败;
            }
            return onlineState;
        }

        public static ProInfo QueryProInfo()
        {
            DateTime overtime, installDateTime;
            if (!service.QueryProInfo(LocalProxy.GetSystemInfo(), out overtime, out installDateTime))
            {
                throw new UnauthorizedAccessException("The licence service refused the query.");
            }
            ProInfo pi = new ProInfo("", LocalProxy.GetSystemInfo(), Constant.MySoftName, netTime.Now, Constant.LinuxCPU, Constant.LinuxMem);
            pi.Overtime = overtime;
            pi.InstallDateTime = installDateTime;
            return pi;
        }

        public static bool UpdateProInfo(ProInfo pi)
        {
            return service.UpdateProInfo(pi.UserName, pi.SystemInfo, pi.SoftName, pi.LogTime, pi.Cpu, pi.Memory);
        }
    }
}
