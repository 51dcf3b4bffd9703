using System;
using System.IO;
using System.Reflection;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;
using Valletor.ValmeTro.Measure;
using Xunit;

namespace Tests.Monitor
{
    // The start path's database upgrade: records of a site still in the shared database move
    // into the site's own one.
    [Collection("Measure")]
    public class DbUpgradeTests
    {
        [Fact]
        public void OldSharedDatabaseIsUpgradedIntoEachSitesDatabase()
        {
            SiteInfo si = new SiteInfo { Name = "示例", Host = "example.com" };
            Settings.Default.SiteList = new System.Collections.Generic.List<SiteInfo> { si };
            // The program's own data folder, where the start path looks.
            SqliteHelper.DataDirectory = new Valletor.ValmeTro.Dal.DalFactory().DataDirectory;
            // What a run stopped before its end left there would count too.
            Directory.CreateDirectory(SqliteHelper.DataDirectory);
            File.Delete(SqliteHelper.GetDbFile(si));
            File.Delete(SqliteHelper.GetDbFile(null));
            SqliteHelper.ExecuteNonQuery(null, "insert into daily_record (id, measuredate, value, param, type, site, updatetime) values(?,?,?,?,?,?,?)",
                Guid.NewGuid(), DateTime.Today, 7, "", "网站排名", si.Url, DateTime.Now);
            Assert.True(DbUpgradeForm.NeedUpgrade());
            using (DbUpgradeForm form = new DbUpgradeForm())
            {
                typeof(DbUpgradeForm).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            Assert.False(DbUpgradeForm.NeedUpgrade());
            Assert.Equal(1L, Convert.ToInt64(SqliteHelper.ExecuteScalar(si, "select count(*) from daily_record where site = ?", si.Url)));
            File.Delete(SqliteHelper.GetDbFile(si));
            File.Delete(SqliteHelper.GetDbFile(null));
        }
    }
}
