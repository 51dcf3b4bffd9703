using System.Collections.Generic;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Maps each measure type name to its creator, makes the items, and raises the items' state
    /// changes.
    /// </summary>
    public static class MeasureFactory
    {
        private static readonly Dictionary<string, MeasureItemCreator> creators = new Dictionary<string, MeasureItemCreator>();

        public static event MeasureStateEventHandler MeasureStateChanged;

        public static void Register(string type, MeasureItemCreator creator)
        {
            creators[type] = creator;
        }

        /// <summary>
        /// The item of that type for the site, or null when the type has no creator or the creator
        /// makes none.
        /// </summary>
        public static MeasureItem CreateItem(SiteInfo si, string type, string param, string tagname)
        {
            MeasureItemCreator creator;
            if (!creators.TryGetValue(type, out creator))
            {
                return null;
            }
            MeasureParam mp = creator.GetParam(si, type, param);
            if (mp == null)
            {
                return null;
            }
            MeasureItem mi = creator.CreateItem(mp, tagname);
            if (mi != null)
            {
                mi.TagName = tagname;
            }
            return mi;
        }

        internal static void OnMeasureStateChanged(MeasureItem mi, MeasureState oldState, MeasureState newState)
        {
            MeasureStateEventHandler handler = MeasureStateChanged;
            if (handler != null)
            {
                handler(mi, oldState, newState);
            }
        }
    }
}
