// Stands in for SharpDevelop: view contents (documents shown in the workbench's tabs) and pads
// (tool windows docked at its sides).
using System;
using System.Windows.Forms;

namespace ICSharpCode.SharpDevelop.Gui
{
	public interface IViewContent : IDisposable
	{
		Control Control { get; }
		IWorkbenchWindow WorkbenchWindow { get; set; }
		string TitleName { get; set; }
		string FileName { get; set; }
		string UntitledName { get; set; }
		bool IsDirty { get; set; }
		bool IsViewOnly { get; }
		void Save();
		void Save(string fileName);
		void Load(string fileName);
		void RedrawContent();
		event EventHandler TitleNameChanged;
		event EventHandler DirtyChanged;
	}

	public abstract class AbstractViewContent : IViewContent
	{
		string titleName, fileName, untitledName = "";
		bool isDirty;

		public abstract Control Control { get; }

		public IWorkbenchWindow WorkbenchWindow { get; set; }

		public virtual string TitleName {
			get { return titleName ?? (fileName != null ? System.IO.Path.GetFileName(fileName) : untitledName); }
			set {
				titleName = value;
				if (TitleNameChanged != null) TitleNameChanged(this, EventArgs.Empty);
			}
		}

		public virtual string FileName {
			get { return fileName; }
			set {
				fileName = value;
				if (TitleNameChanged != null) TitleNameChanged(this, EventArgs.Empty);
			}
		}

		public virtual string UntitledName {
			get { return untitledName; }
			set { untitledName = value; }
		}

		public virtual bool IsDirty {
			get { return isDirty; }
			set {
				if (isDirty == value) return;
				isDirty = value;
				if (DirtyChanged != null) DirtyChanged(this, EventArgs.Empty);
			}
		}

		public virtual bool IsViewOnly { get { return false; } }

		public virtual void Save()
		{
			if (!IsViewOnly && fileName != null) Save(fileName);
		}

		public virtual void Save(string fileName)
		{
		}

		public virtual void Load(string fileName)
		{
		}

		public virtual void RedrawContent()
		{
		}

		public virtual void Dispose()
		{
		}

		public event EventHandler TitleNameChanged;
		public event EventHandler DirtyChanged;
	}

	public interface IPadContent : IDisposable
	{
		Control Control { get; }
		void RedrawContent();
	}

	public abstract class AbstractPadContent : IPadContent
	{
		public abstract Control Control { get; }

		public virtual void RedrawContent()
		{
		}

		public virtual void Dispose()
		{
		}
	}

	public class ViewContentEventArgs : EventArgs
	{
		public ViewContentEventArgs(IViewContent content)
		{
			Content = content;
		}

		public IViewContent Content { get; private set; }
	}

	public delegate void ViewContentEventHandler(object sender, ViewContentEventArgs e);

	public interface IWorkbenchWindow
	{
		IViewContent ViewContent { get; }
		string Title { get; set; }
		void SelectWindow();
		bool CloseWindow(bool force);
	}
}
