namespace Valletor.ValmeTro.Online
{
    /// <summary>
    /// Whether the licence service was reached, or, offline, whether the expiry could be worked out.
    /// </summary>
    public enum OnlineState
    {
        在线, 离线并计算过期时间成功, 离线并计算过期时间失败
    }
}
