using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// Domain registration measure item. Its results are both kept and shown instantly, but its
	/// rank type is inherited.
	/// </summary>
	public class WhoisInfoMeasureItem : MeasureItem
	{
		public override bool NeedPersistence
		{
			get{return true;}
		}
		public override bool IsInstant
		{
			get{return true;}
		}

		protected override MeasureValue GetMeasureImpl()
		{
            return null;
		}


		public override string GetMeasureValueHtml(MeasureValue mv)
		{
            return "";
		}
		#region Description
		public override string Description
		{
			get
			{
                return "";
			}
		}
		#endregion
	}

}
