/*
 * Overrides only the help page address of its NavigatorPad base; all other behaviour is inherited
 * from that base.
 */
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpShooter.Core;
namespace Valletor.SharpSeoMaster.Core
{
	public class SeoMasterNavigatorPad : NavigatorPad
	{
        protected override string HelpPage
        {
            get
            {
                  return "http://www.vendor-help.example/seomaster/3_5/help.html";
            }
        }

		
	}
}
