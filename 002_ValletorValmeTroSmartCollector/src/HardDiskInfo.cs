/*
 * Holds a drive's model, firmware and serial strings plus capacity as one serializable value.
 */
namespace Valletor.ValmeTro.SmartCollector
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public struct HardDiskInfo
    {
        public string ModuleNumber;
        public string Firmware;
        public string SerialNumber;
        public uint Capacity;
    }
}
