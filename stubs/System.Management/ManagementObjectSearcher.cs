// Stand-in for WMI's System.Management.ManagementObjectSearcher: runs "SELECT * FROM <class>" over the
// instances of that class on this machine.
using System;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            string[] words = queryString.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            int from = Array.FindIndex(words, w => w.Equals("FROM", StringComparison.OrdinalIgnoreCase));
            if (from < 0 || from + 1 >= words.Length) throw new ArgumentException("Invalid query", "queryString");
            return new ManagementObjectCollection(Win32.Instances(words[from + 1]));
        }
    }
}
