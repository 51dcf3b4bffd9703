namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public delegate void ResultResponse(string message);

    /// <summary>
    /// Where the friend-link window reports what it did.
    /// </summary>
    public class FriendLinkResult
    {
        public ResultResponse ResultResponseCallback { get; set; }
    }
}
