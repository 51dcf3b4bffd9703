// Stand-in for WMI's System.Management.PropertyDataCollection: an instance's properties by name
// (WMI names are case-insensitive).
using System;
using System.Collections.Generic;

namespace System.Management
{
    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> items = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData data;
                if (!items.TryGetValue(propertyName, out data)) throw new Exception("Not found");
                return data;
            }
        }

        internal void Add(string propertyName, object value)
        {
            items[propertyName] = new PropertyData(value);
        }
    }
}
