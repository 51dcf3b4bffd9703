namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// What a measure item measures: the site, the measure type name and the type's own
    /// parameters, which Serialize writes into the stored records.
    /// </summary>
    public class MeasureParam
    {
        public SiteInfo Site { get; set; }

        /// <summary>
        /// 度量类型名称，如“网站关键字排名”
        /// </summary>
        public string MeasureType { get; set; }

        public virtual string Serialize()
        {
            return "";
        }

        /// <summary>
        /// Reads the parameters back from Serialize's form into this param and returns it.
        /// </summary>
        public virtual object Deserialize(string content)
        {
            return this;
        }

        public virtual bool Equal(MeasureParam obj)
        {
            return obj != null && obj.GetType() == GetType() && obj.Serialize() == Serialize();
        }
    }
}
