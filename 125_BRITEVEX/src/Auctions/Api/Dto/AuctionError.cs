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
        // The builder's name for the collecting state (the validator asks a current item of Collecting and CollectingError).
        Active = Collecting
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
