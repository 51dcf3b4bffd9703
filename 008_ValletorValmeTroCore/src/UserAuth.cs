/*
 * Builds a machine identification code from WMI hardware data. GetCpuID combines the first
 * processor ID with a network adapter MAC and any stored license tag. GetCpuID_old combines the
 * processor ID with the C: volume serial number. Each result goes through DesCoder.DESEncrypt, is
 * upper-cased and is cached in a static field, so WMI is queried once unless that field is reset
 * to null. GetMac stores the chosen address in UserRec, so the same adapter can be matched on
 * later calls.
 */
using System;
using System.Management;
using System.Security.Cryptography;
using ICSharpCode.Core;
namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 获取登录用户的CPU ID,MAC
    /// </summary>
    public class UserAuth
    {
        #region 属性
           public static string CurrentUser = null;
           public static bool IsValidateLicence = false;
        #endregion

        /// <summary>
        /// 读取本机的Mac地址
        /// </summary>
        /// <returns>返回本机的MacAddress</returns>
        public static string GetMac()
        {
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT   *   FROM   Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mos.Get();
            UserRec user = UserRec.Instance;
            string userMac = "";
            bool find = false;
            // A new GUID is the fallback when no adapter is IP-enabled; it is then stored as the
            // user name like a real MAC.
            string macAddress = System.Guid.NewGuid().ToString();
            foreach (ManagementObject mo in moc)
            {
                // Among IP-enabled adapters, the one whose MAC equals the stored UserRec name
                // wins. Otherwise macAddress ends as the MAC of the last IP-enabled adapter.
                if (mo["IPEnabled"].ToString() == "True")
                {
                    macAddress = mo["MacAddress"].ToString();
                    if (user != null && user.Username == macAddress)
                    {
                        find = true;
                        userMac = macAddress;
                        break;
                    }
                }
            }
            // Without a stored match, the chosen address is saved as the new user name, so the
            // next call can match it and return the same value.
            if (!find)
            {
                userMac = macAddress;
                UserRec.SetNew(userMac);
            }
            return userMac;
        }

        static public string currentID = null;
        /// <summary>
        /// 获取Cpu ID+ Mac
        /// </summary>
        /// <returns>返回cpuID</returns>
        public static string GetCpuID()
        {
            // Computed once per process. Later calls return the cached value even if the license
            // tag changes, unless currentID is set back to null.
            if (currentID == null)
            {
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                String cpuID = "";
                // Only the first processor instance is read.
                foreach (ManagementObject mo in moc)
                {
                    cpuID = mo.Properties["ProcessorId"].Value.ToString();
                    break;
                }
                string wmac = GetMac();
                // Removes colons, so 00:1A:2B becomes 001A2B; a GUID fallback keeps its hyphens.
                wmac = wmac.Replace(":", "");

                if (cpuID == "" && wmac == "")
                {
                    throw new Exception("无法识别您的系统硬件，不能提供许可服务。");
                }
                // Example: CPU "ABC", MAC "001A2B" and tag "T1" give "ABC001A2BT1" before
                // encryption.
                string code = cpuID + wmac;
                if (LicenseTag.DefaultTag != null)
                {
                    code = code + LicenseTag.DefaultTag.Tag;
                }
                
                currentID = DesCoder.DESEncrypt(code).ToUpper();
            }
            return currentID;
        }

        static public string currentOldID = null;
        /// <summary>
        /// 获取Cpu ID+ Disk ID
        /// </summary>
        /// <returns>返回cpuID</returns>
        public static string GetCpuID_old()
        {
            // Cached in its own field, apart from currentID.
            if (currentOldID == null)
            {
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                String cpuID = "";
                //Win32_Processor类 描述一个设备在计算机系统上，允许运行一个软件
                //(微软特指x86兼容的区域)
                foreach (ManagementObject mo in moc)
                {
                    cpuID = mo.Properties["ProcessorId"].Value.ToString();
                    break;
                }
                string diskSN = "";
                //要扫描的逻辑磁盘
                ManagementObject wmiDisk = new ManagementObject("win32_logicaldisk.deviceid=\"C:\"");
                // Loads the properties of the C: volume before VolumeSerialNumber is read.
                wmiDisk.Get();//取值

                diskSN = wmiDisk.GetPropertyValue("VolumeSerialNumber").ToString();

                if (cpuID == "" && diskSN == "")
                {
                    throw new Exception("无法识别您的系统硬件，不能提供许可服务。");
                }

                // Unlike GetCpuID, neither the MAC nor the license tag is part of this code.
                currentOldID = DesCoder.DESEncrypt(cpuID + diskSN).ToUpper();
            }
            return currentOldID;
        }
    }
}
