using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Opens a block of the workspace tree in its own document.
	/// </summary>
	public class HtmlBlockContentBinding : IContentBinding
	{
		public bool CanCreateContent(IContent content)
		{
			return content is HtmlBlock;
		}

		public ITaskViewContent CreateContent(IContent content)
		{
			HtmlBlock block = content as HtmlBlock;
			return block == null ? null : new HtmlBlockViewContent(block);
		}
	}
}
