using System;
using System.Collections.Generic;
using System.IO;
using Valletor.ValmeTro.Measure;
using Xunit;

namespace Tests.Measure
{
    // A measure whose value the test sets; made by the default creator from its name.
    public class CountItem : MeasureItem
    {
        public static string Next = "1";
        protected override MeasureValue GetMeasureImpl()
        {
            if (Next == null) throw new InvalidOperationException("fetch failed");
            return new MeasureValue { Value = Next };
        }
        public override string GetMeasureValueHtml(MeasureValue mv) { return mv.Value; }
        public override string Description { get { return "计数"; } }
    }

    public class CountItemCreator : MeasureItemCreator
    {
    }

    // Keyword-rank param in the form 011's lookups read: engine|keyword.
    public class RankParam : MeasureParam
    {
        public string Engine, Keyword;
        public override string Serialize() { return Engine + "|" + Keyword; }
        public override object Deserialize(string content)
        {
            string[] s = content.Split('|');
            Engine = s[0];
            Keyword = s[1];
            return this;
        }
    }

    // The measure jobs on real SQLite files in a temporary folder, through SqlitePersistence.
    [Collection("Measure")]
    public class MeasureTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "measure" + Guid.NewGuid().ToString("N"));
        readonly SqlitePersistence db = new SqlitePersistence();
        readonly SiteInfo site = new SiteInfo { Name = "例子", Host = "www.example.com" };

        public MeasureTests()
        {
            SqliteHelper.DataDirectory = dir;
            MeasureFactory.Register("计数", new CountItemCreator());
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void StoredValueIsReadBackAsTodayDailyAndLast()
        {
            MeasureParam p = new MeasureParam { Site = site, MeasureType = "计数" };
            db.NewDailyRecord(p, 5, DateTime.Now);
            db.NewTodayRecord(p, 5, DateTime.Now);
            db.NewTodayRecord(p, 7, DateTime.Now);

            Guid id = db.Exsited(p, DateTime.Now);
            Assert.NotEqual(Guid.Empty, id);
            Assert.Equal(Guid.Empty, db.Exsited(p, DateTime.Now.AddDays(-1)));
            db.UpdateDailyRecord(site, id, 7);

            Assert.Equal(2, db.GetTodayMeasureValues(p).Count);
            List<MeasureValue> daily = db.GetDailyMeasureValues(p, DateTime.Today.AddDays(-1), DateTime.Today);
            Assert.Equal("7", Assert.Single(daily).Value);
            Assert.Equal(7, db.GetLastMeasureValue(p).DValue);
            // Another site's database holds none of it.
            Assert.Null(db.GetLastMeasureValue(new MeasureParam { Site = new SiteInfo { Host = "b.example" }, MeasureType = "计数" }));
        }

        [Fact]
        public void KeywordLookupsReadTheLastRankAndNegatedIndex()
        {
            MeasureParam rank = new MeasureItemCreator(null, typeof(RankParam)).GetParam(site, "网站关键字排名", "百度|鞋子");
            db.NewDailyRecord(rank, 3, DateTime.Now);
            db.NewDailyRecord(new WhoisLikeParam { Site = site, MeasureType = "百度关键字指数", Key = "鞋子" }, 350, DateTime.Now);
            db.NewDailyRecord(new WhoisLikeParam { Site = site, MeasureType = "百度关键字指数", Key = "帽子" }, 0, DateTime.Now);

            Dictionary<string, int> ranks = db.GetKeywordLastRanks(site, "百度", new List<string> { "鞋子", "帽子", "鞋子" });
            Assert.Equal(3, ranks["鞋子"]);
            Assert.Equal(0, ranks["帽子"]);
            Dictionary<string, int> idx = db.GetKeywordLastIndex(site, new List<string> { "鞋子", "帽子", "袜子" });
            Assert.Equal(-350, idx["鞋子"]);
            Assert.Equal(-1, idx["帽子"]);
            Assert.Equal(0, idx["袜子"]);
        }

        public class WhoisLikeParam : MeasureParam
        {
            public string Key;
            public override string Serialize() { return Key; }
        }

        [Fact]
        public void EngineRefreshesItemThroughCreatorAndRaisesChange()
        {
            CountItem.Next = "10";
            MeasureEngine engine = new MeasureEngine();
            Assert.Equal(MeasureEngineState.未解析, engine.State);
            MeasureItem mi = engine.MeasureManager.AddMeasure(site, "计数", "", "tag_count");
            Assert.IsType<CountItem>(mi);
            Assert.Equal(MeasureEngineState.解析成功, engine.State);
            Assert.Equal(MeasureState.无数据, mi.State);

            List<MeasureState> states = new List<MeasureState>();
            MeasureStateEventHandler onState = (m, o, n) => { if (m == mi) states.Add(n); };
            List<MeasureChange> changes = new List<MeasureChange>();
            MeasureChangeEventHandler onChange = c => { if (c.MeasureItem == mi) changes.Add(c); };
            MeasureFactory.MeasureStateChanged += onState;
            MeasureChangeNotifierInstance.Instance.OnMeasureChange += onChange;
            try
            {
                engine.MeasureManager.RefreshMeasure(mi.Key).Join();
                Assert.Empty(changes);
                CountItem.Next = "12";
                engine.MeasureManager.RefreshMeasureDaily(site.Host).Join();
            }
            finally
            {
                MeasureFactory.MeasureStateChanged -= onState;
                MeasureChangeNotifierInstance.Instance.OnMeasureChange -= onChange;
            }

            Assert.Equal(MeasureState.数据可用, states[states.Count - 1]);
            Assert.Contains(MeasureState.正在刷新数据, states);
            MeasureChange change = Assert.Single(changes);
            Assert.Equal("10", change.OldValue.Value);
            Assert.Equal("12", change.NewValue.Value);
            Assert.True(MeasureChangeNotifierInstance.Instance.IsChange());
            Assert.Same(change, MeasureChangeNotifierInstance.Instance.Latest());

            // The change is recorded, and one daily record holds the day's first value.
            MeasureChange stored = Assert.Single(db.GetRecentChangeRecords(mi, engine.MeasureManager.SessionID));
            Assert.Equal("12", stored.NewValue.Value);
            Dictionary<string, string> row = Assert.Single(db.GetRecentChangeRecords(site, 10));
            Assert.Equal("计数【http://www.example.com】", row["measuredescription"]);
            Assert.Equal("10", Assert.Single(engine.MeasureManager.FindDaily(mi.Key, DateTime.Today, DateTime.Today)).Value);
            Assert.Equal(2, db.GetTodayMeasureValues(mi.Param).Count);

            // A new item of the site starts from the stored value.
            Assert.Equal("12", engine.MeasureManager.AddMeasure(site, "计数", "", "t2").MeasureValue.Value);
        }

        [Fact]
        public void FailedFetchKeepsTheValueAndRecordsNothing()
        {
            CountItem.Next = "4";
            MeasureEngine engine = new MeasureEngine();
            MeasureItem mi = engine.MeasureManager.AddMeasure(site, "计数", "", "t");
            engine.MeasureManager.Refresh(mi);
            CountItem.Next = null;
            engine.MeasureManager.Refresh(mi);

            Assert.Equal("4", mi.MeasureValue.Value);
            Assert.Equal(MeasureState.数据可用, mi.State);
            Assert.Single(db.GetTodayMeasureValues(mi.Param));
            Assert.Empty(db.GetRecentChangeRecords(site, 10));
        }

        [Fact]
        public void ClearHistoryDropsOldRecordsAndTransferCopiesSharedRows()
        {
            string insert = "insert into {0} (id, measuredate, value, param, type, site, updatetime) values(?,?,?,?,?,?,?)";
            DateTime old = DateTime.Today.AddDays(-200);
            SqliteHelper.ExecuteNonQuery(site, string.Format(insert, "daily_record"), Guid.NewGuid(), old, 1, "", "计数", site.Url, old);
            SqliteHelper.ExecuteNonQuery(site, string.Format(insert, "today_record"), Guid.NewGuid(), DateTime.Today.AddDays(-1), 1, "", "计数", site.Url, DateTime.Now.AddDays(-1));
            MeasureParam p = new MeasureParam { Site = site, MeasureType = "计数" };
            db.NewDailyRecord(p, 2, DateTime.Now);
            db.NewTodayRecord(p, 2, DateTime.Now);

            db.ClearHistroyRecord(site);
            Assert.Equal("2", Assert.Single(db.GetDailyMeasureValues(p, old, DateTime.Today)).Value);
            Assert.Single(db.GetTodayMeasureValues(p));

            // Rows filed in the shared database under the site's address move into its own.
            SiteInfo moved = new SiteInfo { Host = "www.moved.example" };
            SqliteHelper.ExecuteNonQuery(null, string.Format(insert, "daily_record"), Guid.NewGuid(), DateTime.Today, 9, "", "计数", moved.Url, DateTime.Now);
            db.TransferDailyRecords(moved);
            Assert.Equal("9", db.GetLastMeasureValue(new MeasureParam { Site = moved, MeasureType = "计数" }).Value);
        }
    }
}
