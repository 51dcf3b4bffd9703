namespace Valletor.ValmeTro.SmartCollector
{
	public static class Constants
	{
		public const string DISPLAY_TEST = "CollectorTest";
		public const string DISPLAY_LOG = "CollectorLog";
		public const string DISPLAY_DRAFT = "CollectorDraft";
		public const string DISPLAY_KEYWORDS = "CollectorKeywords";
		public const string DISPLAY_SITEKEYWORDS = "CollectorSiteKeywords";
		public const string DISPLAY_HOTWORDS = "CollectorHotwords";
		public const string MATA_WORKSPACE_PADS = "m_workspace_pads";
	}
}
