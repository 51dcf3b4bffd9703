/*
 * Marks whois results as needing persistence and as instant, overriding both MeasureItem flags.
 */
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	public partial class WhoisInfoMeasureItem : MeasureItem
	{
		public override bool NeedPersistence
		{
			get{return true;}
		}
		public override bool IsInstant
		{
			get{return true;}
		}
	}

}
