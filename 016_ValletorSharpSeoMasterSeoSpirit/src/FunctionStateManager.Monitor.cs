using Crownwood.DotNetMagic.Common;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The look the main window keeps: its visual style, saved in the settings and read back
    /// at the next start, and the button style of its controls.
    /// </summary>
    public partial class FunctionStateManager
    {
        private FunctionStateManager()
        {
            ButtonStyle = ButtonStyle.Form;
        }

        public ButtonStyle ButtonStyle { get; set; }

        public string Style
        {
            get { return string.IsNullOrEmpty(Settings.Default.Style) ? null : Settings.Default.Style; }
            set
            {
                Settings.Default.Style = value;
                Settings.Default.Save();
            }
        }
    }
}
