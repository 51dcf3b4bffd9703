/*
 * States of a watched page: normal, unreachable, tampered, watching, disabled, suspended.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof
{    
    /// <summary>
    ///监测状态
    /// </summary>
    public enum WatchStatus
    {
        正常,
        无法获取网页,
        被篡改,
        Watching,
        Disable,
        Suspend,
    }
}
