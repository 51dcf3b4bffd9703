/*
 * A measure parameter whose only state is the Key string: Serialize returns it, Deserialize sets
 * it and returns this same instance, and Equal compares Keys.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class WhoisInfoMeasureParam : MeasureParam
    {
        public override string Serialize()
        {
            return Key;
        }

        public override object Deserialize(string content)
        {
            Key = content;
            return this;
        }



        public override bool Equal(MeasureParam obj)
        {
            // Ordinal comparison; throws when obj isn't a WhoisInfoMeasureParam or this Key is
            // null.
            return Key.Equals((obj as WhoisInfoMeasureParam).Key);
        }

        public string Key
        {
            get;
            set;
        }




    }
}
