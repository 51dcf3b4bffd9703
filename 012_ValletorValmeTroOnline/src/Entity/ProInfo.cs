using System;

namespace Valletor.ValmeTro.Online.Entity
{
    /// <summary>
    /// Licence and machine data of one install, exchanged with the licence service.
    /// </summary>
    public class ProInfo
    {
        public ProInfo(string userName, string systemInfo, string softName, DateTime logTime, string cpu, string memory)
        {
            UserName = userName;
            SystemInfo = systemInfo;
            SoftName = softName;
            LogTime = logTime;
            Cpu = cpu;
            Memory = memory;
        }

        public string UserName { get; set; }
        public string SystemInfo { get; set; }
        public string SoftName { get; set; }
        public DateTime LogTime { get; set; }
        public string Cpu { get; set; }
        public string Memory { get; set; }
        public DateTime Overtime { get; set; }
        public DateTime InstallDateTime { get; set; }
    }
}
