using System;
using System.IO;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;
using Valletor.SharpSeoMaster.SeoSpirit.Tamperproof;
using Xunit;

namespace Tests.Monitor
{
    // The tamper-proof watch points: the comparison of a page with its snapshot, and a site's
    // record saved to and read back from the service the settings point at.
    [Collection("Measure")]
    public class TamperproofTests
    {
        const string Page = "<html><head><link rel=\"stylesheet\" href=\"a.css\"></head><body><script src=\"a.js\"></script><a href=\"/about\">about</a></body></html>";

        static WatchPoint Point()
        {
            WatchPoint point = new WatchPoint { Url = "http://example.com", Status = WatchStatus.Watching };
            point.SnapshotContent = Page;
            return point;
        }

        [Fact]
        public void UnchangedPageMatches()
        {
            WatchPoint point = Point();
            Assert.True(point.CheckMatch(Page));
            Assert.True(point.FullMatch);
            Assert.Equal(WatchStatus.Watching, point.Status);
        }

        [Fact]
        public void ChangedScriptIsTamperAndSuspendsThePoint()
        {
            WatchPoint point = Point();
            point.CheckMatch(Page);
            Assert.False(point.CheckMatch(Page.Replace("a.js", "evil.js")));
            Assert.False(point.FullMatch);
            Assert.False(point.ScriptMatch);
            Assert.Equal(WatchStatus.Suspend, point.Status);
            Assert.Equal(1, point.TamperCounter);
            point.ShowDiff();
            Assert.True(point.ScriptMatchWarn);
            Assert.True(point.FullMatchWarn);
            Assert.False(point.HeadMatchWarn);
        }

        [Fact]
        public void OutlinksAreComparedByTheirAddress()
        {
            WatchPoint point = Point();
            point.CheckMatch(Page);
            Assert.Contains("http://example.com/about", point.OutlinkInfo);
        }

        [Fact]
        public void SiteRecordIsSavedAndReadBackWithItsPoints()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tp" + Guid.NewGuid().ToString("N"));
            Settings.Default.TamperproofServiceUrl = new Uri(dir).AbsoluteUri;
            try
            {
                Tamperproof record = TamperproofManager.Instance.GetTamperproof("site 1");
                Assert.Empty(record.WatchPointList);
                WatchPoint point = Point();
                record.WatchPointList.Add(point);
                record.Save();
                Tamperproof read = TamperproofManager.Instance.GetTamperproof("site 1");
                Assert.Equal("http://example.com", Assert.Single(read.WatchPointList).Url);
                Assert.Same(read, Tamperproof.FindPoint(point.ID).Tamperproof);
            }
            finally
            {
                Settings.Default.TamperproofServiceUrl = "";
            }
        }
    }
}

namespace Tests.Monitor
{
    // The tamper warning list: an outbound-link row keeps its message, and "reset all" clears rows of every kind.
    [Collection("Measure")]
    public class WarnMessageFormTests
    {
        [Fact]
        public void OutlinkRowOffersItsResetAndIsDeletedAndResetAllClearsTheRest()
        {
            using (Valletor.SharpSeoMaster.SeoSpirit.WarnMessageForm form = new Valletor.SharpSeoMaster.SeoSpirit.WarnMessageForm())
            {
                form.AddMessage(new TamperproofMessage { SiteName = "example.com", MeasureType = (int)TamperproofMessage.EMeasureType.OutputLinkCount, MeasureInfo = "12", CheckDate = DateTime.Now });
                form.AddMessage(new TamperproofMessage { SiteName = "example.com", MeasureType = (int)TamperproofMessage.EMeasureType.IframeNumber, MeasureInfo = "2", CheckDate = DateTime.Now });
                System.Windows.Forms.ListView list = (System.Windows.Forms.ListView)typeof(Valletor.SharpSeoMaster.SeoSpirit.WarnMessageForm)
                    .GetField("lvMessage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                Assert.Equal(2, list.Items.Count);
                form.Show();
                list.Items[0].Selected = true;
                typeof(Valletor.SharpSeoMaster.SeoSpirit.WarnMessageForm).GetMethod("contextMenuStrip1_Opening", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(form, new object[] { null, new System.ComponentModel.CancelEventArgs() });
                Assert.True(((System.Windows.Forms.ToolStripMenuItem)typeof(Valletor.SharpSeoMaster.SeoSpirit.WarnMessageForm)
                    .GetField("miOutlink", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).Available);
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
                t.Tick += delegate
                {
                    System.Windows.Forms.Form[] open = new System.Windows.Forms.Form[System.Windows.Forms.Application.OpenForms.Count];
                    ((System.Collections.ICollection)System.Windows.Forms.Application.OpenForms).CopyTo(open, 0);
                    foreach (System.Windows.Forms.Form f in open)
                    {
                        if (f.GetType().Name.Contains("MessageBox") && f.Visible && f.DialogResult == System.Windows.Forms.DialogResult.None)
                        {
                            f.DialogResult = System.Windows.Forms.DialogResult.Yes;
                        }
                    }
                };
                t.Start();
                typeof(Valletor.SharpSeoMaster.SeoSpirit.WarnMessageForm).GetMethod("btnCanel_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(1, list.Items.Count);
                Assert.Equal("修改为：2", list.Items[0].SubItems[3].Text);
                typeof(Valletor.SharpSeoMaster.SeoSpirit.WarnMessageForm).GetMethod("miRefresh_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(form, new object[] { null, EventArgs.Empty });
                t.Stop();
                Assert.Empty(list.Items);
            }
        }
    }
}
