// Stand-in for WMI's System.Management: the Win32 classes the user code reads, answered from this machine
// (Linux): Win32_Processor from /proc/cpuinfo, Win32_NetworkAdapterConfiguration from the network interfaces,
// Win32_LogicalDisk "C:" from the root file system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace System.Management
{
    static class Win32
    {
        // /proc/cpuinfo flag of each bit of CPUID leaf 1 EDX (null: reserved bit)
        static readonly string[] EdxFlags = {
            "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", null, "sep", "mtrr", "pge", "mca", "cmov",
            "pat", "pse36", "pn", "clflush", null, "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe" };

        public static List<ManagementObject> Instances(string className)
        {
            switch (className.Trim().ToLowerInvariant())
            {
                case "win32_processor": return Processors();
                case "win32_networkadapterconfiguration": return NetworkAdapters();
                case "win32_logicaldisk": return LogicalDisks();
            }
            throw new Exception("Invalid class");
        }

        static ManagementObject Instance(params object[] nameValues)
        {
            PropertyDataCollection properties = new PropertyDataCollection();
            for (int i = 0; i < nameValues.Length; i += 2)
                properties.Add((string)nameValues[i], nameValues[i + 1]);
            return new ManagementObject(properties);
        }

        // One instance per physical processor; ProcessorId as Windows gives it: CPUID leaf 1 EDX (feature bits)
        // then EAX (signature: stepping, model, family with their extended fields), 16 hex digits.
        static List<ManagementObject> Processors()
        {
            List<ManagementObject> list = new List<ManagementObject>();
            HashSet<string> seen = new HashSet<string>();
            foreach (string block in File.ReadAllText("/proc/cpuinfo").Split(new string[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                Dictionary<string, string> info = new Dictionary<string, string>();
                foreach (string line in block.Split('\n'))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0) info[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
                string physical;
                info.TryGetValue("physical id", out physical);
                if (!seen.Add(physical ?? "")) continue;

                uint family = Number(info, "cpu family"), model = Number(info, "model"), stepping = Number(info, "stepping");
                uint baseFamily = Math.Min(family, 0xF);
                uint eax = (stepping & 0xF) | ((model & 0xF) << 4) | (baseFamily << 8) | ((family - baseFamily) << 20);
                if (baseFamily == 0x6 || baseFamily == 0xF) eax |= ((model >> 4) & 0xF) << 16;
                string flags;
                info.TryGetValue("flags", out flags);
                string[] present = (flags ?? "").Split(' ');
                uint edx = 0;
                for (int bit = 0; bit < 32; bit++)
                    if (EdxFlags[bit] != null && present.Contains(EdxFlags[bit])) edx |= 1u << bit;
                list.Add(Instance("ProcessorId", edx.ToString("X8") + eax.ToString("X8")));
            }
            return list;
        }

        static uint Number(Dictionary<string, string> info, string key)
        {
            string value;
            uint n;
            return info.TryGetValue(key, out value) && uint.TryParse(value, out n) ? n : 0;
        }

        // One instance per network adapter (interfaces with a hardware address); IPEnabled when TCP/IP has an
        // address on it; MacAddress as "AA:BB:CC:DD:EE:FF".
        static List<ManagementObject> NetworkAdapters()
        {
            List<ManagementObject> list = new List<ManagementObject>();
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                byte[] mac = ni.GetPhysicalAddress().GetAddressBytes();
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback || mac.Length == 0) continue;
                bool ipEnabled = ni.GetIPProperties().UnicastAddresses.Count > 0;
                list.Add(Instance("IPEnabled", ipEnabled, "MacAddress", string.Join(":", mac.Select(b => b.ToString("X2")))));
            }
            return list;
        }

        [DllImport("libc", SetLastError = true)]
        static extern int statfs(string path, byte[] buf);

        // Drive C: is the root file system; its VolumeSerialNumber is the file system id (statfs f_fsid, its two
        // halves folded into 32 bits), 8 hex digits.
        static List<ManagementObject> LogicalDisks()
        {
            byte[] buf = new byte[512];
            if (statfs("/", buf) != 0) throw new IOException("statfs / failed: " + Marshal.GetLastWin32Error());
            int offset = IntPtr.Size == 8 ? 56 : 28;   // f_fsid after seven longs (f_type .. f_ffree)
            uint serial = BitConverter.ToUInt32(buf, offset) ^ BitConverter.ToUInt32(buf, offset + 4);
            return new List<ManagementObject> { Instance("DeviceID", "C:", "VolumeSerialNumber", serial.ToString("X8")) };
        }
    }
}
