using System.Windows.Forms;
using Valletor.ValmeTro.Measure;
using HtmlAgilityPack;
using Crownwood.DotNetMagic.Common;
namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof {
    partial class WatchPointForm {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSiteUrl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUrl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbFullWatch;
        private System.Windows.Forms.CheckBox cbHeadWatch;
        private System.Windows.Forms.CheckBox cbScript;
        private System.Windows.Forms.CheckBox cbOutlink;
        private System.Windows.Forms.CheckBox cbIframe;
        private System.Windows.Forms.CheckBox cbObject;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCanel;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        private System.Windows.Forms.Label label4;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnViewContent;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnViewHead;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnViewObject;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnViewIframe;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnViewOutlink;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnViewScript;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnRefreshSnapshot;
        private System.Windows.Forms.TextBox txtSnapshotContent;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblSnapshotDate;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnEditUrl;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelAll;
    }
}
