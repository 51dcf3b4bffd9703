namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Named resource strings of the add-in.
    /// </summary>
    public class PublicResources
    {
        /// <summary>
        /// Cookie sent with the Alexa rank request; none is needed.
        /// </summary>
        public const string SITE_ALEXA_RANK = "";
    }
}
