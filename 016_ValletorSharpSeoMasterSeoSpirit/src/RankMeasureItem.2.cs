using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// Keyword-ranking measure item. Unlike the site and link items, it fixes its own rank type
	/// instead of inheriting MeasureItem's.
	/// </summary>
	public class RankMeasureItem : MeasureItem
	{
		private IRank rank;

		#region MeasureItem 成员

		/// <summary>
		/// Always reports MeasureRankType.Cost, whatever value was measured.
		/// </summary>
		public override MeasureRankType MeasureRankType
		{
			get 
			{
				return MeasureRankType.Cost;
			}
		}

		protected override MeasureValue GetMeasureImpl()
		{
            return null;
		}

		public override string GetMeasureValueHtml(MeasureValue mv)
		{
            return "";
		}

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
