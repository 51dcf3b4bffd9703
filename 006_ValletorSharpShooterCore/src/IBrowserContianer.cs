/*
 * Contract for a host that creates WebBrowser controls from an id and a display text.
 */
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.SharpShooter.Core
{
    /// <summary>
    /// 定义了一个容器，该容器作为WebBrowser的“父亲”
    /// </summary>
    public interface IBrowserContianer
    {
		#region Methods
		System.Windows.Forms.WebBrowser CreateBrowser(string id, string text);
		#endregion
    }
}
