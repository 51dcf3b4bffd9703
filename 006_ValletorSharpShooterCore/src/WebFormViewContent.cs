using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// The designer document of a web form; saving writes the form to the object store.
	/// </summary>
	public class WebFormViewContent : AbstractViewContent, ITaskViewContent
	{
		IContent content;
		WebForm form;
		WebFormEditor editor;

		public WebFormViewContent(IContent content)
		{
			this.content = content;
			this.form = ((WebFormContent)content).WebForm;
			this.editor = new WebFormEditor(form);
			this.editor.Changed += delegate { IsDirty = true; };
			this.TitleName = form.Name;
		}

		public override Control Control {
			get { return editor; }
		}

		public IContent getContent()
		{
			return content;
		}

		public override void Save()
		{
			CacheManager<WebForm>.Instance.Save(form);
			IsDirty = false;
		}
	}
}
