/*
 * Pairs a collected item with an optional promo boost multiplier, and exposes whether a promo
 * applies and the boost as a whole percentage.
 */
using SF.Common.Utils;

namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsItemCollectedModel
    {
        public static readonly AuctionsItemCollectedModel Empty = new AuctionsItemCollectedModel(AuctionsItemModel.Empty, 0f);

        public readonly AuctionsItemModel Item;
        private readonly float _offerBoostExtraMultiplier;
        
        public AuctionsItemCollectedModel(AuctionsItemModel item, float offerBoostExtraMultiplier)
        {
            Item = item;
            _offerBoostExtraMultiplier = offerBoostExtraMultiplier;
        }

        /// <summary>
        /// Passes the multiplier to IsInsignificant with a tolerance of 0.01; the Empty instance
        /// uses 0.
        /// </summary>
        public bool HasPromoOffer { get { return !TypeExtensions.IsInsignificant(_offerBoostExtraMultiplier, 0.01f); } }
        /// <summary>
        /// The cast truncates, so 0.255 gives 25.5 and then 25.
        /// </summary>
        public int BoostExtraMultiplierPercentage { get { return (int) (_offerBoostExtraMultiplier * 100f); } }
    }
}
