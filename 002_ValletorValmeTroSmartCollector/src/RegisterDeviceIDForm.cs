/*
 * Registers each new instance as SmartCollectorPad.SetDeviceIDForm once its controls are built;
 * clicking the link opens the service page in the default browser.
 */
using System.Windows.Forms;

namespace Valletor.ValmeTro.SmartCollector
{
	public partial class RegisterDeviceIDForm : System.Windows.Forms.Form
	{
		public RegisterDeviceIDForm()
		{
			InitializeComponent();

			SmartCollectorPad.SetDeviceIDForm = this;
		}
		void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.sitefarm.example/SoftService/RDF.ashx");
		}
	}
}
