// Stand-in for Crownwood.DotNetMagic.Forms: DotNetMagicForm is a plain Form; the style switches are kept as values only.
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Forms
{
    public class DotNetMagicForm : Form
    {
        public VisualStyle Style { get; set; }

        public VisualStyle VisualStyle
        {
            get { return Style; }
            set { Style = value; }
        }

        public ButtonStyle ButtonStyle { get; set; }

        public Size FormMinimumSize
        {
            get { return MinimumSize; }
            set { MinimumSize = value; }
        }
    }

    public static class DotNetMagicApplication
    {
        public static bool OS64X
        {
            get { return Environment.Is64BitOperatingSystem; }
        }
    }
}
