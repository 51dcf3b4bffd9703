// Stand-in for WMI's System.Management.ManagementClass: a WMI class by name, listing its instances on this machine.
namespace System.Management
{
    public class ManagementClass
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(Win32.Instances(path));
        }
    }
}
