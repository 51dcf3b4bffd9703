using System.Configuration;

namespace Valletor.ValmeTro.SmartCollector.Properties
{
	/// <summary>
	/// 采集器的用户设置
	/// </summary>
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// 采集结束后在草稿箱中显示采集到的文章
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowCollected
		{
			get { return (bool)this["ShowCollected"]; }
			set { this["ShowCollected"] = value; }
		}
	}
}
