// Stand-in for WMI's System.Management.ManagementObject: one instance of a WMI class with its properties.
// Built from a path ("win32_logicaldisk.deviceid=\"C:\""), Get() reads the instance of that class whose key
// property has that value.
using System;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly string path;
        private PropertyDataCollection properties;

        public ManagementObject(string path)
        {
            this.path = path;
        }

        internal ManagementObject(PropertyDataCollection properties)
        {
            this.properties = properties;
        }

        public PropertyDataCollection Properties
        {
            get
            {
                if (properties == null) Get();
                return properties;
            }
        }

        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
        }

        public object GetPropertyValue(string propertyName)
        {
            return this[propertyName];
        }

        public void Get()
        {
            if (path == null) return;
            int dot = path.IndexOf('.');
            int eq = path.IndexOf('=', dot + 1);
            if (dot < 0 || eq < 0) throw new ArgumentException("Invalid object path", "path");
            string key = path.Substring(dot + 1, eq - dot - 1).Trim();
            string value = path.Substring(eq + 1).Trim().Trim('"');
            foreach (ManagementObject mo in Win32.Instances(path.Substring(0, dot)))
            {
                if (string.Equals(Convert.ToString(mo[key]), value, StringComparison.OrdinalIgnoreCase))
                {
                    properties = mo.properties;
                    return;
                }
            }
            throw new Exception("Not found");
        }
    }
}
