using System;
using Valletor.ValmeTro.Measure;
using HtmlAgilityPack;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// Link-validity measure item. Besides the MeasureItem members, it exposes Extract, which takes
	/// a base URI, page content and a URL pattern (LinkValidateMeasureItem.cs holds them).
	/// </summary>
	public partial class LinkValidateMeasureItem : MeasureItem
	{
	}
}
