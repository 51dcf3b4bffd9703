using System;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// One measured value of a measure item.
    /// </summary>
    public class MeasureValue
    {
        public MeasureParam Param { get; set; }

        public string Value { get; set; }

        public string StringValue
        {
            get { return Value; }
        }

        public DateTime DateTime { get; set; }

        public MeasureStatus Status { get; set; }

        /// <summary>
        /// Why the measuring failed, when Status is 失败.
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// Value as a number; 0 when it is not one.
        /// </summary>
        public double DValue
        {
            get
            {
                double d;
                return double.TryParse(Value, out d) ? d : 0;
            }
        }
    }
}
