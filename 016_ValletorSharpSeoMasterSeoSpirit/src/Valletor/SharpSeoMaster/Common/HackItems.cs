namespace Valletor.SharpSeoMaster.Common
{
    /// <summary>
    /// The parts of a page a tamper restore can put back.
    /// </summary>
    public enum HackItems
    {
        PageContent, Iframe, Script, Object
    }
}
