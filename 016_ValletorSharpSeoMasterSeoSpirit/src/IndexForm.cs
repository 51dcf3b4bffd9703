/*
 * A form declaring a web browser and three timers with empty event handlers. InitializeComponent
 * creates no controls and attaches none of these handlers, so the form opens empty. Dispose
 * follows the usual pattern of releasing the components container when it is set.
 */
using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Core;
namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// IndexForm 的摘要说明。
	/// </summary>
	public class IndexForm : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
		public IndexForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		private void webBrowser1_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{			
		}

		private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
		}
		private void timer1_Tick(object sender, EventArgs e)
		{
		}
		private void timer2_Tick(object sender, EventArgs e)
		{
		}
		private void timer3_Tick(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// The container is released only on an explicit dispose, not from a finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
		}

		#endregion

	}
}
