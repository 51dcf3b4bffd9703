using System;

namespace Valletor.ValmeTro.Online
{
    public static class Constant
    {
        public const string MySoftName = "光芒";

        public static readonly string LinuxCPU = Environment.ProcessorCount.ToString();

        public static readonly string LinuxMem = Environment.WorkingSet.ToString();
    }
}
