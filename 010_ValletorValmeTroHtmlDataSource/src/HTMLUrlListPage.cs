/*
 * A page whose block list is reset to a single URL block flagged HasNextLevel, both at
 * construction and whenever UrlBlock is assigned.
 */
namespace Valletor.ValmeTro.HtmlDataSource
{
	public class HtmlUrlListPage: HtmlPage
	{
		HtmlUrlBlock urlBlock;
		
		public HtmlUrlListPage()
		{
			this.urlBlock = new HtmlUrlBlock();
			this.urlBlock.HasNextLevel = true;
			this.Blocks.Add(urlBlock);
		}
		
		public HtmlUrlBlock UrlBlock {
			get {
				return urlBlock;
			}
			set {
				urlBlock = value;
				urlBlock.HasNextLevel = true;
				this.Blocks.Clear();
				this.Blocks.Add(urlBlock);
			}
		}
	}
}
