using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// Site rank (PR, Sogou rank, Alexa) through the IRank the param names. Unlike the site and
	/// link items, it fixes its own rank type instead of inheriting MeasureItem's.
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

		private IRank Rank
		{
			get
			{
				if (rank == null)
				{
					rank = MeasureKinds.GetRank(((MeasureParamSE)Param).SearchEngineName);
				}
				return rank;
			}
		}

		protected override MeasureValue GetMeasureImpl()
		{
			MeasureValue mv = new MeasureValue();
			mv.Value = Rank.GetRank(Param.Site.Host);
			return mv;
		}

		public override string GetMeasureValueHtml(MeasureValue mv)
		{
            return mv.Value;
		}

		public override string Description
		{
			get
			{
                return Rank.RankName;
			}
		}

		#endregion
	}
}
