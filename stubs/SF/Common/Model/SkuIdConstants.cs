// Stand-in for the framework's named SKUs (SF.Common.Model.SkuIdConstants): the SKUs the board games reward, under the
// names their reward popups give them.
namespace SF.Common.Model
{
    public static class SkuIdConstants
    {
        public const SkuId Coins = SkuId.Coins;

        /// <summary>Dice rolls: the board's moves.</summary>
        public const SkuId SnakeDice = SkuId.BoardMoves;

        public const SkuId BoardMultiplier = SkuId.BoardCompleteMultiplier;

        public const SkuId BoardReRoll = SkuId.BoardReRoll;

        /// <summary>The choose-your-promo poll.</summary>
        public const SkuId BoardPollsPopup = SkuId.ChooseYourPromo;

        /// <summary>The second currency (gems).</summary>
        public const SkuId SecondCurrency = SkuId.SECOND_CURRENCY;
    }
}
