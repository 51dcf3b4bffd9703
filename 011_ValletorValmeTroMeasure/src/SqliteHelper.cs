using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Runs SQL with positional ? parameters on the measure databases: one shared database
    /// (site null) and one per site, all under DataDirectory. A new file gets the tables first.
    /// </summary>
    public static class SqliteHelper
    {
        public static string DataDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        private const string Schema =
            "create table daily_record (id GUID primary key, measuredate DATETIME, value INTEGER, param TEXT, type TEXT, site TEXT, updatetime DATETIME);" +
            "create table today_record (id GUID primary key, measuredate DATETIME, value INTEGER, param TEXT, type TEXT, site TEXT, updatetime DATETIME);" +
            "create table measure_changerecord (id GUID primary key, measuredate DATETIME, oldvalue INTEGER, newvalue INTEGER, param TEXT, type TEXT, site TEXT, updatetime DATETIME, sessionid TEXT, measuredescription TEXT);" +
            "create index ix_daily on daily_record (site, type, param, measuredate);" +
            "create index ix_today on today_record (site, type, param, measuredate);" +
            "create index ix_change on measure_changerecord (site, type, param, updatetime);";

        public static string GetDbFile(SiteInfo si)
        {
            return Path.Combine(DataDirectory, si == null ? "measure.db" : "measure_" + si.GetID() + ".db");
        }

        public static SQLiteConnection GetSQLiteConnection(SiteInfo si)
        {
            string file = GetDbFile(si);
            bool isnew = !File.Exists(file);
            Directory.CreateDirectory(DataDirectory);
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + file);
            if (isnew)
            {
                conn.Open();
                new SQLiteCommand(Schema, conn).ExecuteNonQuery();
                conn.Close();
            }
            return conn;
        }

        private static SQLiteCommand CreateCommand(SQLiteConnection conn, SQLiteTransaction trans, string sql, object[] args)
        {
            SQLiteCommand cmd = trans == null ? new SQLiteCommand(sql, conn) : new SQLiteCommand(sql, conn, trans);
            foreach (object arg in args)
            {
                cmd.Parameters.Add(new SQLiteParameter(arg));
            }
            return cmd;
        }

        public static int ExecuteNonQuery(SiteInfo si, string sql, params object[] args)
        {
            using (SQLiteConnection conn = GetSQLiteConnection(si))
            {
                conn.Open();
                return CreateCommand(conn, null, sql, args).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs inside the transaction, on its connection.
        /// </summary>
        public static int ExecuteNonQuery(SiteInfo si, SQLiteTransaction trans, string sql, params object[] args)
        {
            return CreateCommand(trans.Connection, trans, sql, args).ExecuteNonQuery();
        }

        public static object ExecuteScalar(SiteInfo si, string sql, params object[] args)
        {
            using (SQLiteConnection conn = GetSQLiteConnection(si))
            {
                conn.Open();
                return CreateCommand(conn, null, sql, args).ExecuteScalar();
            }
        }

        public static DataSet ExecuteDataset(SiteInfo si, string sql, params object[] args)
        {
            using (SQLiteConnection conn = GetSQLiteConnection(si))
            {
                conn.Open();
                DataSet ds = new DataSet();
                new SQLiteDataAdapter(CreateCommand(conn, null, sql, args)).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// The first row, or null when there is none.
        /// </summary>
        public static DataRow ExecuteDataRow(SiteInfo si, string sql, params object[] args)
        {
            DataSet ds = ExecuteDataset(si, sql, args);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return ds.Tables[0].Rows[0];
        }
    }
}
