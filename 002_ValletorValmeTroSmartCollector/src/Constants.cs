namespace Valletor.ValmeTro.SmartCollector
{
	public static class Constants
	{
		public const string DISPLAY_TEST = "CollectorTest";
		public const string MATA_WORKSPACE_PADS = "m_workspace_pads";
	}
}
