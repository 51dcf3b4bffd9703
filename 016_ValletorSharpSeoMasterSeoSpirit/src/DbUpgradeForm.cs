using System;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// DbUpgradeForm 的摘要说明。
	/// </summary>
	public class DbUpgradeForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
	{
		#region 窗体设计器生成代码

		/// <summary>
		/// These controls are meant to be created and assigned only in InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblInfo;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCanel;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
		private System.Windows.Forms.ProgressBar progressBar1;

		#endregion

		/// <summary>
		/// InitializeComponent must run before anything touches the controls declared above.
		/// </summary>
		public DbUpgradeForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// The OK and cancel click handlers, DoTransfer and the Load handler are all empty, so the
		/// dialog performs no upgrade.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
		}

		private void DoTransfer()
		{
		}

		private void btnCanel_Click(object sender, EventArgs e)
		{
		}

		private void DbUpgradeForm_Load(object sender, EventArgs e)
		{
		
		}

		protected override void Dispose(bool disposing)
		{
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
