/*
 * Stores and reads measure data in SQLite through SqliteHelper, using the tables daily_record,
 * today_record and measure_changerecord. Most lookups filter by the serialized parameter, the
 * measure type and the site URL, so a MeasureParam must serialize the same way each time for reads
 * to find earlier writes. GetValue turns fetched rows into MeasureValue objects, GetChanges into
 * MeasureChange objects, and GetDics into string dictionaries. ClearHistroyRecord prunes each
 * table by its own date cutoff.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace Valletor.ValmeTro.Measure
{
    public class SqlitePersistence:IMeasurePersistence
    {
        public void NewDailyRecord(MeasureParam param, int value,DateTime date)
        {
            string sql;

           
                sql = "insert into daily_record (id, measuredate, value, param, type, site, updatetime) values(?,?,?,?,?,?,?)";
                // Each call inserts a new row with a new Guid and makes no duplicate check.
                // measuredate gets the current day at midnight and updatetime the full current
                // time. The site URL is stored next to the serialized parameter so the
                // param/type/site lookups can find the row.
                SqliteHelper.ExecuteNonQuery(param.Site, sql, Guid.NewGuid(), DateTime.Now.Date, value, param.Serialize(), param.MeasureType, param.Site.Url, DateTime.Now);
            
        }
        /// <summary>
        /// 转换每日记录到新的网站地址下，转换后，同样的参数将产生新的每日记录项
        /// 注意：该方法将接管整个ValmeTro工具箱的数据库访问，直至事务完成退出
        /// </summary>
        /// <param name="si"></param>
        public void TransferDailyRecords(SiteInfo si)
        {
            // Reads the daily rows stored under si.Url, then inserts a copy of each with a new id
            // inside one transaction on si's connection. The copies keep measuredate, value,
            // param, type and updatetime and take si.Url as their site.
            string sql = "select * from daily_record where site =?";
            DataSet ds = SqliteHelper.ExecuteDataset(null, sql, si.Url);
            string insert_sql = "insert into daily_record (id, measuredate, value, param, type, site, updatetime) values(?,?,?,?,?,?,?)";
            if (ds != null && ds.Tables.Count > 0)
            {
                SQLiteConnection conn = SqliteHelper.GetSQLiteConnection(si);
                conn.Open();
                SQLiteTransaction trans = conn.BeginTransaction();
               
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    try
                    {
                        // A row whose insert throws is skipped and the loop goes on, so the commit
                        // after the loop keeps every row that did insert.
                        SqliteHelper.ExecuteNonQuery(si, trans, insert_sql, Guid.NewGuid(), dr["measuredate"], dr["value"], dr["param"], dr["type"], si.Url, dr["updatetime"]);
                    }
                    catch
                    {
                    }
                   
                }
                trans.Commit();
            }
        }


        public void UpdateDailyRecord(SiteInfo si,Guid id, int value)
        {
            string sql;
            
            // Overwrites value and sets updatetime to the current time; measuredate is untouched,
            // so the row still belongs to its original day.
            sql = "update daily_record set value = ?, updatetime = ? where id = ?";
            SqliteHelper.ExecuteNonQuery(si, sql, value,DateTime.Now,id);

        }
        

        public Guid Exsited(MeasureParam param, DateTime date)
        {
            string sql;
            
            sql = "select id from daily_record where param = ? and type = ? and site = ? and measuredate = ?";
            // Compares only the date part, so a date argument at any time of day matches the
            // midnight measuredate that NewDailyRecord writes.
            object o = SqliteHelper.ExecuteScalar(param.Site, sql, param.Serialize(), param.MeasureType, param.Site.Url, date.Date);
            // Anything that is not a Guid, including an empty result, yields Guid.Empty.
            if (o != null && o is Guid)
            {
                return (Guid)o;
            }
            return Guid.Empty;
        }



        public void  NewTodayRecord(MeasureParam param, int value, DateTime date)
        {
             string sql;

           
                sql = "insert into today_record (id, measuredate, value, param, type, site, updatetime) values(?,?,?,?,?,?,?)";
                // Same columns as the daily insert, but it goes into today_record with no check
                // for an existing row, so repeated calls on one day build up a series of readings.
                SqliteHelper.ExecuteNonQuery(param.Site, sql, Guid.NewGuid(), DateTime.Now.Date, value, param.Serialize(), param.MeasureType, param.Site.Url,DateTime.Now);
            
        }

        public List<MeasureValue> GetTodayMeasureValues(MeasureParam param)
        {
            string sql;

            // There is no date filter here; the table keeps older days until ClearHistroyRecord
            // deletes rows dated before today.
            sql = "select * from today_record where param=? and type=? and site = ? order by measuredate";
            DataSet ds = SqliteHelper.ExecuteDataset(param.Site, sql, param.Serialize(), param.MeasureType, param.Site.Url);
            List<MeasureValue> list = new List<MeasureValue>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(GetValue(dr, param));
            }
            return list;
        }
        /// <summary>
        /// Builds a MeasureValue from a row of either record table. The value column becomes a
        /// string, and the timestamp comes from updatetime rather than measuredate, so it reflects
        /// the latest write to that row.
        /// </summary>
        private MeasureValue GetValue(DataRow  dr,MeasureParam param)
        {
            MeasureValue value = new MeasureValue();
            value.Param = param;
            value.Value = dr["value"].ToString();
            value.DateTime = (DateTime) dr["updatetime"];
            return value;
        }

        public List<MeasureValue> GetDailyMeasureValues(MeasureParam param, DateTime from, DateTime to)
        {
            string sql;

            // Both bounds are inclusive and compared as dates. For example, from = 3rd 15:00 and
            // to = 5th 09:00 become the 3rd and the 5th at midnight, matching rows for the 3rd,
            // 4th and 5th. Rows with value 0 or below are left out.
            sql = "select * from daily_record where value>0 and param=? and type=? and site = ? and (measuredate>=? and measuredate<=?) order by measuredate";
            DataSet ds = SqliteHelper.ExecuteDataset(param.Site, sql, param.Serialize(), param.MeasureType, param.Site.Url,from.Date, to.Date);
            List<MeasureValue> list = new List<MeasureValue>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(GetValue(dr, param));
            }
            return list;
        }
        


        public Dictionary<string, int> GetKeywordLastRanks(SiteInfo site, string se, List<string> keywords)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (string kw in keywords)
            {
                // A keyword repeated in the input list is looked up only once.
                if (dic.ContainsKey(kw))
                {
                    continue;
                }
                // The row with the newest updatetime wins; param is the engine and the keyword
                // joined by "|", so se "s" and kw "k" give "s|k".
                string sql = "select value from daily_record where site=? and type = '网站关键字排名' and param=? order by updatetime desc limit 1";
                try
                {
                    int rank = int.Parse( SqliteHelper.ExecuteScalar(site, sql, site.Url, se +"|"+kw).ToString());
                    dic.Add(kw, rank);
                }
                catch
                {
                    
                    // Any exception from the lookup, the ToString call or the integer parse maps
                    // the keyword to 0.
                    dic.Add(kw, 0);
                }
            }
            return dic;
        }
        public Dictionary<string, int> GetKeywordLastIndex(SiteInfo site, List<string> keywords)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (string kw in keywords)
            {
                if (dic.ContainsKey(kw))
                {
                    continue;
                }
                // Here param holds the bare keyword, unlike the rank lookup, which prefixes the
                // engine.
                string sql = "select value from daily_record where site=? and param =? and type = '百度关键字指数'  order by updatetime desc limit 1";
                try
                {
                    int rank = int.Parse(SqliteHelper.ExecuteScalar(site, sql, site.Url,  kw).ToString());
                    // Found values come back negated, so 250 becomes -250, and a stored 0 becomes
                    // -1. Every row that is read therefore yields a negative number, and 0 is left
                    // for lookups that throw.
                    if (rank != 0)
                    {
                        rank = rank * -1;
                    }
                    else
                    {
                        rank = -1;
                    }
                    dic.Add(kw, rank);
                }
                catch
                {

                    dic.Add(kw, 0);
                }
            }
            return dic;
        }

        public MeasureValue GetLastNonZeroMeasureValue(MeasureParam param)
        {
string sql;
            // Returns the newest row by updatetime whose value is above 0, or null when there is
            // none.
            sql = "select * from daily_record where param=? and type=? and site = ?  and value>0 order by updatetime desc limit 1";
            DataRow dr = SqliteHelper.ExecuteDataRow(param.Site, sql, param.Serialize(), param.MeasureType, param.Site.Url);
            if (dr != null)
            {
                return GetValue(dr, param);
            }
            return null;
        }

        public MeasureValue GetLastMeasureValue(MeasureParam param)
        {
            string sql;

            // Zero values count here, so a latest reading of 0 is returned rather than skipped.
            sql = "select * from daily_record where param=? and type=? and site = ? order by updatetime desc limit 1";
            DataRow dr = SqliteHelper.ExecuteDataRow(param.Site, sql, param.Serialize(), param.MeasureType, param.Site.Url);
            if (dr != null)
            {
                return GetValue(dr, param);
            }
            return null;
        }

        public void NewChangeRecord(MeasureChange changerecord)
        {
            string sql;


            sql = "insert into measure_changerecord (id, measuredate, oldvalue, newvalue,param, type, site, updatetime, sessionid, measuredescription) values(?,?,?,?,?,?,?,?,?,?)";
            // Old and new values are stored as the int cast of DValue, which drops any fraction,
            // so 12.7 is stored as 12. The description gets the site URL appended in 【】, so
            // description A with URL u is stored as A【u】.
            SqliteHelper.ExecuteNonQuery(changerecord.MeasureItem.Param.Site, sql, Guid.NewGuid(), DateTime.Now.Date, (int)changerecord.OldValue.DValue, (int)changerecord.NewValue.DValue, changerecord.MeasureItem.Param.Serialize(), changerecord.MeasureItem.Param.MeasureType, changerecord.MeasureItem.Param.Site.Url, DateTime.Now, changerecord.SessionID, changerecord.MeasureItem.Description + "【" + changerecord.MeasureItem.Param.Site.Url + "】");

        }

        /// <summary>
        /// A change row holds one timestamp, so both the old and the new MeasureValue get that
        /// row's updatetime and the caller's MeasureItem parameter. The stored integers come back
        /// as strings.
        /// </summary>
        public List<MeasureChange> GetChanges(DataSet ds, MeasureItem mi)
        {
            
            List<MeasureChange> list = new List<MeasureChange>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                MeasureChange mc = new MeasureChange();
                MeasureValue oldvalue = new MeasureValue();
                oldvalue.Param = mi.Param;
                oldvalue.Value = dr["oldvalue"].ToString();
                oldvalue.DateTime = (DateTime)dr["updatetime"];
                MeasureValue newvalue = new MeasureValue();
                newvalue.Param = mi.Param;
                newvalue.Value = dr["newvalue"].ToString();
                newvalue.DateTime = (DateTime)dr["updatetime"];
                mc.MeasureItem = mi;
                mc.OldValue = oldvalue;
                mc.NewValue = newvalue;
                mc.SessionID = dr["sessionid"].ToString();
                list.Add(mc);
            }
            return list;
        }
        public List<MeasureChange> GetRecentChangeRecords(MeasureItem mi, int recordcount)
        {
            // recordcount is an int appended to LIMIT; SQLite treats a negative limit as no limit,
            // so -1 returns every matching row.
            string sql = "select * from measure_changerecord where param=? and type=? and site = ? order by updatetime desc limit " + recordcount;
            DataSet ds = SqliteHelper.ExecuteDataset(mi.Param.Site, sql, mi.Param.Serialize(), mi.Param.MeasureType, mi.Param.Site.Url);
            return GetChanges(ds, mi);
        }

        public List<MeasureChange> GetRecentChangeRecords(MeasureItem mi, string sessionid)
        {
            // Returns every row for the item in that session, newest first, with no limit.
            string sql = "select * from measure_changerecord where param=? and type=? and site = ? and sessionid = ? order by updatetime desc ";
            DataSet ds = SqliteHelper.ExecuteDataset(mi.Param.Site, sql, mi.Param.Serialize(), mi.Param.MeasureType, mi.Param.Site.Url, sessionid);
            return GetChanges(ds, mi);
        }


        public List<Dictionary<string, string>> GetDics(DataSet ds)
        {
            
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                Dictionary<string, string> dic = new Dictionary<string,string>();
                // updatetime is formatted with the current culture's short date and short time
                // patterns, so the text depends on the machine's locale.
                DateTime dt = (DateTime)dr["updatetime"];
                dic.Add("updatetime", dt.ToShortDateString()+" "+dt.ToShortTimeString());
                dic.Add("oldvalue",dr["oldvalue"].ToString());
                dic.Add("newvalue", dr["newvalue"].ToString());
                dic.Add("measuredescription", dr["measuredescription"].ToString());
                
                list.Add(dic);
            }
            return list;
        }
        public List<Dictionary<string, string>> GetRecentChangeRecords(SiteInfo si, int recordcount)
        {
            // The query has no site, parameter or type filter, so it returns the newest change
            // rows of any measure in the queried table.
            string sql = "select * from measure_changerecord order by updatetime desc limit " + recordcount;
            DataSet ds = SqliteHelper.ExecuteDataset(si,sql);
            return GetDics(ds);
        }

        public List<Dictionary<string, string>> GetRecentChangeRecords(SiteInfo si, string sessionid)
        {
            // Only the session id filters this query; rows for every site and measure in that
            // session come back.
            string sql = "select * from measure_changerecord where sessionid = ? order by updatetime desc";
            DataSet ds = SqliteHelper.ExecuteDataset(si, sql, sessionid);
            return GetDics(ds);
        }


        public void ClearHistroyRecord(SiteInfo si)
        {
            string sql;

            // Each cutoff counts from today's midnight. Run on day D, daily rows whose updatetime
            // is before D-180 are deleted, today_record keeps rows dated D, and change records
            // dated D-5 or later stay.
            sql = "delete from daily_record where UpdateTime<?";
            SqliteHelper.ExecuteNonQuery(si,sql, DateTime.Now.Date.AddDays(-180));

            sql = "delete from today_record where measuredate<?";
            SqliteHelper.ExecuteNonQuery(si, sql, DateTime.Now.Date);

            sql = "delete from measure_changerecord where measuredate<?";
            SqliteHelper.ExecuteNonQuery(si, sql, DateTime.Now.Date.AddDays(-5));
        }
      
    }
}
