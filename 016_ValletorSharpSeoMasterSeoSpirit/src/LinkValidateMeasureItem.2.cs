using System;
using Valletor.ValmeTro.Measure;
using HtmlAgilityPack;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// Link-validity measure item. Besides the MeasureItem members, it exposes Extract, which takes
	/// a base URI, page content and a URL pattern.
	/// </summary>
	public class LinkValidateMeasureItem : MeasureItem
	{
		/// <summary>
		/// Relative links in the content would be resolved against baseuri; urlpattern limits which
		/// URLs are returned.
		/// </summary>
		public UrlItem[] Extract(Uri baseuri, string content,string urlpattern)
		{
			return null;
		}
		#region MeasureItem 成员

        protected override MeasureValue GetMeasureImpl()
		{
			return null;
		}

		public override string GetMeasureValueHtml(Valletor.ValmeTro.Measure.MeasureValue mv)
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
