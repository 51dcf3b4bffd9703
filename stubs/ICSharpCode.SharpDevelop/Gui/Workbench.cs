// Stands in for SharpDevelop: the workbench, a plain main window with the main menu built from
// /SharpDevelop/Workbench/MainMenu, the pads of /SharpDevelop/Workbench/Pads docked at its sides and the
// view contents in tabs; WorkbenchSingleton gives access to it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.Core.Services;

namespace ICSharpCode.SharpDevelop.Gui
{
	public interface IWorkbench
	{
		string Title { get; set; }
		List<IViewContent> ViewContentCollection { get; }
		IViewContent ActiveContent { get; }
		void ShowView(IViewContent content);
		void ShowPad(PadDescriptor content);
		PadDescriptor GetPad(Type type);
		event ViewContentEventHandler ViewClosed;
	}

	public static class WorkbenchSingleton
	{
		public static IWorkbench Workbench { get; private set; }

		public static Form MainForm { get { return Workbench as Form; } }

		/// <summary>Creates the workbench window (the add-ins must be loaded into the AddInTree first).</summary>
		public static void InitializeWorkbench()
		{
			InitializeWorkbench(new DefaultWorkbench());
		}

		public static void InitializeWorkbench(IWorkbench workbench)
		{
			Workbench = workbench;
			WinFormsMessageService.DialogOwner = MainForm;
			DefaultWorkbench w = workbench as DefaultWorkbench;
			if (w != null) w.InitializeWorkspace();
		}

		public static bool InvokeRequired {
			get { return MainForm != null && MainForm.IsHandleCreated && MainForm.InvokeRequired; }
		}

		/// <summary>Runs method on the workbench's thread and waits for its result.</summary>
		public static object SafeThreadCall(Delegate method, params object[] arguments)
		{
			if (InvokeRequired) return MainForm.Invoke(method, arguments);
			return method.DynamicInvoke(arguments);
		}
	}

	public class DefaultWorkbench : Form, IWorkbench
	{
		public const string MainMenuPath = "/SharpDevelop/Workbench/MainMenu";
		public const string PadsPath = "/SharpDevelop/Workbench/Pads";

		readonly List<IViewContent> viewContents = new List<IViewContent>();
		readonly List<PadDescriptor> pads = new List<PadDescriptor>();
		readonly Dictionary<string, TabControl> padAreas = new Dictionary<string, TabControl>();
		readonly TabControl viewTabs = new TabControl { Dock = DockStyle.Fill };
		readonly MenuStrip mainMenu = new MenuStrip();

		public DefaultWorkbench()
		{
			Text = "SharpDevelop";
			Size = new Size(1000, 700);
			StartPosition = FormStartPosition.CenterScreen;
			// windows the add-ins open with MdiParent = MainForm show over the view tabs while one is open
			IsMdiContainer = true;
			MdiChildActivate += delegate {
				if (ActiveMdiChild == null) return;
				foreach (Control c in Controls)
					if (c is MdiClient) c.BringToFront();
				ActiveMdiChild.FormClosed += delegate {
					BeginInvoke(new MethodInvoker(delegate { if (ActiveMdiChild == null) viewTabs.BringToFront(); }));
				};
			};
			Controls.Add(viewTabs);
			foreach (string side in new[] { "Bottom", "Top", "Left", "Right" }) {
				TabControl area = new TabControl { Visible = false };
				Splitter splitter = new Splitter { Visible = false };
				area.VisibleChanged += delegate { splitter.Visible = area.Visible; };
				switch (side) {
					case "Left": area.Dock = splitter.Dock = DockStyle.Left; area.Width = 220; break;
					case "Right": area.Dock = splitter.Dock = DockStyle.Right; area.Width = 220; break;
					case "Top": area.Dock = splitter.Dock = DockStyle.Top; area.Height = 160; break;
					default: area.Dock = splitter.Dock = DockStyle.Bottom; area.Height = 180; break;
				}
				Controls.Add(splitter);
				Controls.Add(area);
				padAreas[side] = area;
			}
			Controls.Add(mainMenu);
			MainMenuStrip = mainMenu;
			viewTabs.BringToFront();
			viewTabs.MouseDoubleClick += delegate(object sender, MouseEventArgs e) {
				for (int i = 0; i < viewTabs.TabCount; i++)
					if (viewTabs.GetTabRect(i).Contains(e.Location))
						((WorkbenchWindow)viewTabs.TabPages[i]).CloseWindow(false);
			};
		}

		/// <summary>Reads the pads and the main menu from the add-in tree.</summary>
		public void InitializeWorkspace()
		{
			pads.AddRange(AddInTree.BuildItems<PadDescriptor>(PadsPath, this, false));
			mainMenu.Items.Clear();
			mainMenu.Items.AddRange(MenuService.CreateMenuItems(this, MainMenuPath));
		}

		public string Title {
			get { return Text; }
			set { Text = value; }
		}

		public List<IViewContent> ViewContentCollection { get { return viewContents; } }

		public IViewContent ActiveContent {
			get {
				WorkbenchWindow window = viewTabs.SelectedTab as WorkbenchWindow;
				return window == null ? null : window.ViewContent;
			}
		}

		public void ShowView(IViewContent content)
		{
			WorkbenchWindow window = new WorkbenchWindow(this, content);
			viewContents.Add(content);
			viewTabs.TabPages.Add(window);
			window.SelectWindow();
		}

		internal void SelectWindow(WorkbenchWindow window)
		{
			viewTabs.BringToFront();
			viewTabs.SelectedTab = window;
		}

		internal void RemoveWindow(WorkbenchWindow window)
		{
			// focus left inside the removed tab would enter the tab control while its selection still names that tab
			if (window.ContainsFocus) viewTabs.Focus();
			viewTabs.TabPages.Remove(window);
			viewContents.Remove(window.ViewContent);
			if (ViewClosed != null) ViewClosed(this, new ViewContentEventArgs(window.ViewContent));
			window.ViewContent.Dispose();
			window.Dispose();
		}

		public PadDescriptor GetPad(Type type)
		{
			foreach (PadDescriptor pad in pads)
				if (pad.Class == type.FullName) return pad;
			return null;
		}

		public void ShowPad(PadDescriptor content)
		{
			if (content == null) return;
			if (!pads.Contains(content)) pads.Add(content);
			Control control = content.PadContent.Control;
			TabPage page = control.Parent as TabPage;
			if (page == null) {
				string side = content.DefaultPosition;
				TabControl area;
				if (string.IsNullOrEmpty(side) || !padAreas.TryGetValue(side.Split(',')[0].Trim(), out area))
					area = padAreas["Right"];
				page = new TabPage(content.Title);
				control.Dock = DockStyle.Fill;
				page.Controls.Add(control);
				area.TabPages.Add(page);
			}
			TabControl tabs = (TabControl)page.Parent;
			tabs.Visible = true;
			tabs.SelectedTab = page;
		}

		/// <summary>On showing the window, docks every registered pad at its side.</summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			foreach (PadDescriptor pad in pads.ToArray()) {
				try {
					ShowPad(pad);
				} catch (Exception ex) {
					LoggingService.Error("Cannot show pad " + pad.Class, ex);
				}
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			foreach (IViewContent content in viewContents.ToArray())
				if (content.WorkbenchWindow != null) content.WorkbenchWindow.CloseWindow(true);
			foreach (PadDescriptor pad in pads) pad.Dispose();
			PropertyService.Save();
			base.OnFormClosed(e);
		}

		public event ViewContentEventHandler ViewClosed;
	}

	/// <summary>The tab that holds one view content.</summary>
	public class WorkbenchWindow : TabPage, IWorkbenchWindow
	{
		readonly DefaultWorkbench workbench;

		public WorkbenchWindow(DefaultWorkbench workbench, IViewContent content)
		{
			this.workbench = workbench;
			ViewContent = content;
			content.WorkbenchWindow = this;
			content.Control.Dock = DockStyle.Fill;
			Controls.Add(content.Control);
			UpdateTitle();
			content.TitleNameChanged += delegate { UpdateTitle(); };
			content.DirtyChanged += delegate { UpdateTitle(); };
		}

		void UpdateTitle()
		{
			Text = ViewContent.TitleName + (ViewContent.IsDirty ? "*" : "");
		}

		public IViewContent ViewContent { get; private set; }

		public string Title {
			get { return Text; }
			set { Text = value; }
		}

		public void SelectWindow()
		{
			workbench.SelectWindow(this);
		}

		public bool CloseWindow(bool force)
		{
			if (!force && ViewContent.IsDirty && !ViewContent.IsViewOnly) {
				DialogResult r = MessageBox.Show(workbench, "Save " + ViewContent.TitleName + "?", workbench.Text,
				                                 MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (r == DialogResult.Cancel) return false;
				if (r == DialogResult.Yes) ViewContent.Save();
			}
			workbench.RemoveWindow(this);
			return true;
		}
	}
}
