namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// A value's text as the site page shows it, with its css class.
    /// </summary>
    public class MeasureHtmlValue
    {
        public MeasureHtmlValue(string cls, string value)
        {
            Class = cls;
            Value = value;
        }

        public string Class { get; set; }

        public string Value { get; set; }
    }
}
