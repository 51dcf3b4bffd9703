using Valletor.ValmeTro.Core;
namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 信息稿件
	/// </summary>
	public class DraftContentBinding : IContentBinding
	{
		public DraftContentBinding()
		{
		}
		
		#region IContentBinding implementation
		
		/// <summary>
		/// Claims every content, so this binding accepts anything it is asked about.
		/// </summary>
		public bool CanCreateContent(IContent content)
		{
			return true;
		}
		
		/// <summary>
		/// Returns null even though CanCreateContent accepted the content.
		/// </summary>
		public ITaskViewContent CreateContent(IContent content)
		{
			return null;
		}
		
		#endregion
	}
}
