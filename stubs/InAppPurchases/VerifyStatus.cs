// Stand-in for the in-app purchases framework's verification outcome (InAppPurchases.VerifyStatus): whether the game's
// server verified a store purchase (NotVerified: not asked, or its answer did not come).
namespace InAppPurchases
{
    public enum VerifyStatus
    {
        NotVerified = 0,
        Verified,
        Failed,
        /// <summary>The verification could not reach the server.</summary>
        NetworkError,
        Error,
        /// <summary>Asked, its answer not come yet (047).</summary>
        InProgress,
        None,
    }
}
