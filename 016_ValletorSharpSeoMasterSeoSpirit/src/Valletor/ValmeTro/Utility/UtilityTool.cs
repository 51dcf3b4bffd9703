using Valletor.SharpSeoMaster.SeoSpirit;

namespace Valletor.ValmeTro.Utility
{
    public static class UtilityTool
    {
        /// <summary>
        /// Asks for a text; false when the user gave none.
        /// </summary>
        public static bool XInputBox(string title, string prompt, out string input)
        {
            input = StringInputForm.GetString(title + " - " + prompt, "");
            return input.Trim().Length > 0;
        }
    }
}
