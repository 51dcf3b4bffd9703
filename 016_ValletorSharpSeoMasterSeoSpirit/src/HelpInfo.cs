/*
 * Holds a message together with its help text and help URL, all three set by the constructor as
 * public fields.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class HelpInfo
    {
        public string Message;
        public string HelpText;
        public string HelpUrl;
        public HelpInfo(string message, string helptext, string helpurl)
        {
            Message = message;
            HelpText = helptext;
            HelpUrl = helpurl;
        }
    }

}
