using Valletor.SharpSeoMaster.SeoSpirit.Properties;

namespace Valletor.ValmeTro.Measure.Function
{
    /// <summary>
    /// The Baidu statistics pages the account log-on goes through (set in the settings).
    /// </summary>
    public class BaiduAnalysis
    {
        public static string BaiduBfb
        {
            get { return Settings.Default.BaiduBfbUrl; }
        }

        public string Url
        {
            get { return Settings.Default.BaiduAnalysisUrl; }
        }
    }
}
