namespace BRITEVEX.Auctions.Api.Dto
{
    /// <summary>
    /// Auction state as reported by the server.
    /// </summary>
    public enum AuctionsStatus
    {
        Collecting,
        Ready,
        CollectingError,
        Expired,
        Active
    }
    
    /// <summary>
    /// Kind of auction win.
    /// </summary>
    public enum AuctionWinType
    {
        Regular,
        CrazyCoins,
        CrazySkuReward
    }
}
