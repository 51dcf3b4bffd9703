// Stand-in for WMI's System.Management.PropertyData: one property of an instance.
namespace System.Management
{
    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }
}
