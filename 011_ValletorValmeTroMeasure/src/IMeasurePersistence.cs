/*
 * Declares the storage contract for measure data. It covers per-day records that can be created,
 * found by parameter and date, and updated by id, plus same-day records. It also covers queries
 * for a range of daily values and for the latest value, change records fetched per measure item or
 * per site, and clearing of old history.
 */
using System;
using System.Collections.Generic;

namespace Valletor.ValmeTro.Measure
{
    public interface IMeasurePersistence
    {
        void NewDailyRecord(MeasureParam param, int value,DateTime date);
        void UpdateDailyRecord(SiteInfo si, Guid id, int value);
      
        Guid Exsited(MeasureParam param, DateTime date);



        void NewTodayRecord(MeasureParam param, int value, DateTime date);

        List<MeasureValue> GetTodayMeasureValues(MeasureParam param);
        /// <summary>
        /// 取得指定日期范围内的某度量的历史值(每日第一次采集数据)
        /// </summary>
        /// <param name="param"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        List<MeasureValue> GetDailyMeasureValues(MeasureParam param,DateTime from,DateTime to);
        MeasureValue GetLastMeasureValue(MeasureParam param);
        MeasureValue GetLastNonZeroMeasureValue(MeasureParam param);

        void NewChangeRecord(MeasureChange changerecord);
        List<MeasureChange> GetRecentChangeRecords(MeasureItem mi, int recordcount);
        List<MeasureChange> GetRecentChangeRecords(MeasureItem mi, string sessionid);
        List<Dictionary<string, string>> GetRecentChangeRecords(SiteInfo si, int recordcount);
        List<Dictionary<string, string>> GetRecentChangeRecords(SiteInfo si, string sessionid);

        void ClearHistroyRecord(SiteInfo si);
    }
}
