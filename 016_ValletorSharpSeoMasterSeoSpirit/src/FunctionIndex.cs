namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Actions of the main window that its parts are told of.
    /// </summary>
    public enum FunctionIndex
    {
        Exit
    }
}
