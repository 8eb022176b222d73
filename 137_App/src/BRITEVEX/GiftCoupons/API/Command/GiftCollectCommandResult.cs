namespace BRITEVEX.GiftCoupons.API.Command
{
    /// <summary>
    /// Whether the collect went through and the tokens of the coupons collected.
    /// </summary>
    public class GiftCollectCommandResult
    {
        public static readonly GiftCollectCommandResult Empty = new GiftCollectCommandResult { CollectedTokens = new string[0] };

        public bool IsCollectedSuccessfully { get; set; }
        public string[] CollectedTokens { get; set; }
    }
}
