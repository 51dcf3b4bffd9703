using System;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Makes the param and the item of a measure type. By default the item is ItemType, or the
    /// class named as the creator without "Creator" (SpeedMeasureItemCreator makes
    /// SpeedMeasureItem), and the param is ParamType or MeasureParam, read from its serialized form.
    /// </summary>
    public class MeasureItemCreator
    {
        public MeasureItemCreator()
        {
        }

        public MeasureItemCreator(Type itemType, Type paramType)
        {
            ItemType = itemType;
            ParamType = paramType;
        }

        public Type ItemType { get; set; }

        public Type ParamType { get; set; }

        public virtual MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            Type t = ItemType;
            if (t == null)
            {
                string name = GetType().FullName;
                t = GetType().Assembly.GetType(name.Substring(0, name.Length - "Creator".Length), true);
            }
            MeasureItem mi = (MeasureItem)Activator.CreateInstance(t);
            mi.Param = mp;
            return mi;
        }

        public virtual MeasureParam GetParam(SiteInfo si, string type, string param)
        {
            MeasureParam mp = ParamType == null ? new MeasureParam() : (MeasureParam)Activator.CreateInstance(ParamType);
            mp.Site = si;
            mp.MeasureType = type;
            mp.Deserialize(param);
            return mp;
        }
    }
}
