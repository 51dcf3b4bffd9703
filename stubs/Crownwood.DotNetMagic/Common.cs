// Stand-in for Crownwood.DotNetMagic.Common (DotNetMagic style enums): the values the site monitor uses.
namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle
    {
        IDE, IDE2005, Plain, Office2003, Office2007, Office2007Black, Office2007Blue, Office2007Silver,
        Office2007WhistlerShader, MediaPlayer10, MediaPlayer11, MediaPlayer12, OfficeMix, VS2005x, Highlight
    }

    public enum ButtonStyle
    {
        Form
    }
}
