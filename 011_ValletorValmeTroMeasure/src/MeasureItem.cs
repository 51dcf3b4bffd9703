using System;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// 度量项：一个站点的一项度量。子类实现 GetMeasureImpl，GetMeasure 取值、盖上时间并保存。
    /// </summary>
    public abstract class MeasureItem
    {
        public MeasureParam Param { get; set; }

        /// <summary>
        /// Tag of the site page where the value's HTML goes.
        /// </summary>
        public string TagName { get; set; }

        /// <summary>
        /// Measure type name.
        /// </summary>
        public string Name
        {
            get { return Param.MeasureType; }
        }

        public string Host
        {
            get { return Param.Site.Host; }
        }

        /// <summary>
        /// Unique name of the item: host, type and serialized param.
        /// </summary>
        public string Key
        {
            get { return BuildKey(Host, Name, Param.Serialize()); }
        }

        public static string BuildKey(string host, string type, string param)
        {
            return host + "|" + type + "|" + param;
        }

        /// <summary>
        /// Latest value, measured or read from the database.
        /// </summary>
        public MeasureValue MeasureValue { get; set; }

        /// <summary>
        /// Page shown while the item refreshes.
        /// </summary>
        public virtual string LinkParam
        {
            get { return Param.Site.Url; }
        }

        /// <summary>
        /// Result of a batch query item, read by the main window when the item is done.
        /// </summary>
        public object BatchQueryResult { get; set; }

        public MeasureState State { get; internal set; }

        public abstract string Description { get; }

        public virtual bool NeedPersistence
        {
            get { return true; }
        }

        /// <summary>
        /// 即时获取，不抽样: the daily record keeps the latest value, not the day's first.
        /// </summary>
        public virtual bool IsInstant
        {
            get { return false; }
        }

        public virtual MeasureRankType MeasureRankType
        {
            get { return MeasureRankType.无; }
        }

        protected abstract MeasureValue GetMeasureImpl();

        public abstract string GetMeasureValueHtml(MeasureValue mv);

        /// <summary>
        /// Measures now. A value that did not fail is stamped, saved when NeedPersistence and
        /// becomes MeasureValue. An exception gives a failed value.
        /// </summary>
        public MeasureValue GetMeasure()
        {
            MeasureValue mv;
            try
            {
                mv = GetMeasureImpl();
            }
            catch (Exception ex)
            {
                mv = new MeasureValue();
                mv.Status = MeasureStatus.失败;
                mv.Exception = ex;
            }
            if (mv == null)
            {
                return null;
            }
            mv.Param = Param;
            mv.DateTime = DateTime.Now;
            if (mv.Status != MeasureStatus.失败)
            {
                if (NeedPersistence)
                {
                    SaveToDB(mv);
                }
                MeasureValue = mv;
            }
            return mv;
        }

        /// <summary>
        /// Keeps every value of today, and one daily record per day.
        /// </summary>
        protected virtual bool SaveToDB(MeasureValue value)
        {
            IMeasurePersistence p = MeasureManager.Persistence;
            int v = (int)value.DValue;
            Guid id = p.Exsited(Param, value.DateTime);
            if (id == Guid.Empty)
            {
                p.NewDailyRecord(Param, v, value.DateTime);
            }
            else if (IsInstant)
            {
                p.UpdateDailyRecord(Param.Site, id, v);
            }
            p.NewTodayRecord(Param, v, value.DateTime);
            return true;
        }

        /// <summary>
        /// The newest value of today, else the last daily record.
        /// </summary>
        protected virtual MeasureValue GetValueFromDB()
        {
            MeasureValue last = null;
            foreach (MeasureValue mv in MeasureManager.Persistence.GetTodayMeasureValues(Param))
            {
                if (last == null || mv.DateTime >= last.DateTime)
                {
                    last = mv;
                }
            }
            return last ?? MeasureManager.Persistence.GetLastMeasureValue(Param);
        }

        internal void LoadFromDB()
        {
            MeasureValue = GetValueFromDB();
            State = MeasureValue != null ? MeasureState.数据可用 : MeasureState.无数据;
        }
    }
}
