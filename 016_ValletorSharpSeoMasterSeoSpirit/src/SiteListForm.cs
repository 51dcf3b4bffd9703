/*
 * A DotNetMagic form that holds a plain-styled tab control with five pages, with its texts and
 * layout applied from resources. When the user closes it, the window is hidden instead of
 * disposed, and the Closed property reports that this happened. BringToTop restores the window and
 * tries to raise it in front of other windows. The VisualStyle setter restyles the tabs after
 * construction.
 */
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	public class SiteListForm : DotNetMagicForm
	{
		private IContainer components;
		private Node node1;
		private Node node2;
		private Node node3;
		private Node node4;
		private Node node5;
		private Node node6;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private TabPage tabPage3;
		private TabPage tabPage4;
		private TabPage tabPage5;

		[DllImport("user32.dll")]
		private static extern void SwitchToThisWindow(IntPtr hwnd, bool fAltTab);

		[DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true)]
		private static extern IntPtr GetForegroundWindow();

		/// <summary>
		/// True once the user closed (hid) the window.
		/// </summary>
		public bool Closed
		{
			get
			{
				return closed;
			}
		}

		public SiteListForm()
			: base()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if ((disposing && (this.components != null)))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SiteListForm));
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.tabPage2 = new TabPage();
			this.tabPage3 = new TabPage();
			this.tabPage4 = new TabPage();
			this.tabPage5 = new TabPage();
			this.node1 = new Node();
			this.node2 = new Node();
			this.node3 = new Node();
			this.node4 = new Node();
			this.node5 = new Node();
			this.node6 = new Node();
			this.tabControl1.BeginInit();
			this.SuspendLayout();
			Controls.Add(this.tabControl1);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			tabControl1.Location = new Point(0, 0);
			Color color = Color.FromArgb(((Byte)(219)), ((Byte)(238)), ((Byte)(243)));
			Color color2 = Color.FromArgb(((Byte)(219)), ((Byte)(238)), ((Byte)(243)));
			this.tabControl1.NodeNormalColor = color;
			this.tabControl1.NodePressedColor = color2;
			this.tabControl1.Style = VisualStyle.Plain;
			this.tabControl1.TabPages.Add(this.tabPage1);
			this.tabControl1.TabPages.Add(this.tabPage2);
			this.tabControl1.TabPages.Add(this.tabPage3);
			this.tabControl1.TabPages.Add(this.tabPage4);
			this.tabControl1.TabPages.Add(this.tabPage5);
			this.tabControl1.SelectionChanged += (new SelectTabHandler(this.tabControl1_SelectionChanged));
			this.tabPage5.BackColor = color;
			this.tabPage5.Selected = true;
			resources.ApplyResources(this.node1, "node1");
			resources.ApplyResources(this.node2, "node2");
			resources.ApplyResources(this.node3, "node3");
			resources.ApplyResources(this.node4, "node4");
			resources.ApplyResources(this.node5, "node5");
			resources.ApplyResources(this.node6, "node6");
			resources.ApplyResources(this, "$this");
			FormClosing += (new FormClosingEventHandler(this.SiteListForm_FormClosing));
			this.tabControl1.EndInit();
			ResumeLayout(false);
		}

		private bool closed;

		public void BringToTop()
		{
			// Restoring first means a minimized window is not switched to while it is still
			// minimized.
			WindowState = FormWindowState.Normal;
			SwitchToThisWindow(Handle, true);
			// If the switch did not make this the foreground window, setting TopMost on and then
			// off lifts it above other windows without leaving it pinned on top.
			if ((GetForegroundWindow() != Handle) || !TopMost)
			{
				TopMost = true;
				TopMost = false;
			}
		}

		public VisualStyle VisualStyle
		{
			set
			{
				tabControl1.Style = value;
			}
		}

		private void SiteListForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only user-initiated closes are intercepted. Closes for any other reason, such as
			// application exit, go ahead normally.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				this.closed = true;
				// Cancelling keeps the form alive, so the same instance can be shown again later.
				e.Cancel = true;
				Hide();
			}
		}

		private void tabControl1_SelectionChanged(TabControl sender, TabPage oldPage, TabPage newPage)
		{
		}
	}
}
