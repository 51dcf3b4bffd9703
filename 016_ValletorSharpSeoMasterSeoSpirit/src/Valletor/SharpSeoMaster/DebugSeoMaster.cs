using Valletor.SharpSeoMaster.SeoSpirit.Properties;

namespace Valletor.SharpSeoMaster
{
    /// <summary>
    /// The ids of the pages debugged (setting DebugPageIds).
    /// </summary>
    public static class DebugSeoMaster
    {
        public static void Add(string pageId)
        {
            Settings.Default.DebugPageIds.Add(pageId);
            Settings.Default.Save();
        }

        public static void Remove(string pageId)
        {
            Settings.Default.DebugPageIds.Remove(pageId);
            Settings.Default.Save();
        }
    }
}
