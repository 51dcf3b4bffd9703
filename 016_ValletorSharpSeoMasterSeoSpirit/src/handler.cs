namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// A piece of work posted to a window's thread.
    /// </summary>
    public delegate void handler();
}
