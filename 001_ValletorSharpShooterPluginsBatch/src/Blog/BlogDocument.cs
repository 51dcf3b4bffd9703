using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Blog
{
	/// <summary>
	/// 博客文章，存在 CacheManager&lt;BlogDocument&gt; 中
	/// </summary>
	public class BlogDocument : Locatable
	{
		public string Title;
		public string Content;
	}
}
