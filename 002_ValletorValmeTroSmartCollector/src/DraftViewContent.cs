/*
 * Workbench view that shows an IContent through a DraftViewControl. The control is built on first
 * access to Control and reused afterwards. The view has no file name, and Save does nothing.
 */
using System;
using ICSharpCode.Core;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Gui.ErrorView;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    // TaskViewContent
	public class DraftViewContent : AbstractViewContent, IDisposable, ITaskViewContent
	{
		IContent content;
		Control  viewControl = null;
		
		public DraftViewContent(IContent content)
		{
			this.content  = content;
		}
		public override string FileName {
			get {
                return "";
			}
		}
		
		public override string UntitledName {
			get {
                return "";
			}
		}
		
		public override Control Control {
			get {
                // The cast requires the content to be a DraftContent; any other IContent throws
                // InvalidCastException here on first access rather than in the constructor.
                if (viewControl == null)
                    viewControl = new DraftViewControl((DraftContent)content);
                return viewControl;
            }
		}
		
		public IContent getContent()
		{
			return content;
		}
		
		public override void Save()
		{
		}
	}
}
