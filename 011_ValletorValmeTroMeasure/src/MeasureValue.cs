using System;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// One measured value of a measure item.
    /// </summary>
    public class MeasureValue
    {
        public MeasureValue()
        {
        }

        public MeasureValue(MeasureItem item, MeasureParam param)
        {
            Param = param;
        }

        public MeasureParam Param { get; set; }

        /// <summary>
        /// Css class the site page shows the value with.
        /// </summary>
        public string Class { get; set; }

        public MeasureHtmlValue HtmlText { get; set; }

        public string FilterText { get; set; }

        public int Version { get; set; }

        public int Badness { get; set; }

        public int Priority { get; set; }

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
