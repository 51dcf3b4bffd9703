using System.Drawing;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Texts and colours of the site monitor's window.
    /// </summary>
    public static class Constant
    {
        public const string UiTitle = "光芒";

        public const string UiToolTip = "光芒网站监控：单击查看全部变化记录";

        public const string UiMemberTips = "请注册光芒，享受完整功能!";

        public const string UiBaiduCookieInfo = "将用百度帐号重新登录并保存Cookie，是否继续？";

        /// <summary>
        /// Pages the window shows; the first is shown while all sites refresh (Settings.StartPageUrl).
        /// </summary>
        public static string[] LinkList
        {
            get { return new string[] { Valletor.SharpSeoMaster.SeoSpirit.Properties.Settings.Default.StartPageUrl }; }
        }

        public static Color UiButtonColor = Color.WhiteSmoke;

        public static Color UiButtonHoverStyle = Color.WhiteSmoke;

        public static Color UiButtonPressedStyle = Color.WhiteSmoke;

        public static Color UiVisualStyleColor = Color.WhiteSmoke;
    }
}
