using System;

namespace Valletor.ValmeTro.Online
{
    /// <summary>
    /// Describes this machine for the licence service.
    /// </summary>
    public static class LocalProxy
    {
        public static string GetSystemInfo()
        {
            return Environment.MachineName + "|" + Environment.OSVersion + "|" + Environment.ProcessorCount;
        }

        public static string GetSystemInfoMemory64()
        {
            return GetSystemInfo() + "|" + new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory;
        }
    }
}
