using System;
using System.Reflection;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.SeoSpirit;
using Xunit;

namespace Tests.Monitor
{
    public class StatOptionTests
    {
        // The option window of the comprehensive query keeps its switches in StatOption.
        [Fact]
        public void OptionWindowSavesTheQuerySwitchesAndShowsThemAgain()
        {
            using (StatOptionForm f = new StatOptionForm())
            {
                ((CheckBox)typeof(StatOptionForm).GetField("cbSEBaidu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).Checked = false;
                typeof(StatOptionForm).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
            }
            try
            {
                Assert.False(StatOption.Instance.QueryBaidu);
                using (StatOptionForm again = new StatOptionForm())
                {
                    Assert.False(((CheckBox)typeof(StatOptionForm).GetField("cbSEBaidu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(again)).Checked);
                }
            }
            finally
            {
                StatOption.Instance.QueryBaidu = true;
            }
        }
    }
}
