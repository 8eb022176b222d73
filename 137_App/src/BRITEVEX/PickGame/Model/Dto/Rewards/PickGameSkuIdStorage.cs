namespace BRITEVEX.PickGame.Model.Dto.Rewards
{
    /// <summary>
    /// The SKU ids of a pick's rewards, as the server's "skuId" strings give them: coins "0" (the coins SKU the
    /// builder reads from a board's bundle), gems "37" (the store's gems SKU), the wild card mini-game "74" (the id the
    /// blast and doors games look for), the milestone reward "112" (the SKU the builder reads a milestone's coins
    /// from). The jackpot, extra picks and subscription popup numbers are not in the tree and are named to fit; "219",
    /// which the rewards converter also accepts, is none of these. Unknown marks an id the client does not know.
    /// </summary>
    public static class PickGameSkuIdStorage
    {
        public const string Coin = "0";
        public const string Gem = "37";
        public const string MiniGame = "74";
        public const string Milestone = "112";
        public const string Jackpot = "216";
        public const string ExtraPicks = "217";
        public const string SubscriptionPopupShow = "218";
        public const string Unknown = "-1";
    }
}
