using System;
using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// The editor of one block inside a page editor; Control is the editor itself.
	/// </summary>
	public interface IBlockViewControl
	{
		event EventHandler OnPropertyChanged;
		Control Control { get; }
		void LoadBlock(HtmlBlock block, HtmlPage page);
		void SaveBlock();
		HtmlBlock GetBlock();
	}
}
