/*
 * Holds auction game info. HasOffer compares by reference with AuctionsOfferModel.Empty, so any
 * other offer instance counts, even one built with zero coins.
 */
namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsGameInfoModel
    {
        public static AuctionsGameInfoModel Empty = new AuctionsGameInfoModel(0, 0, AuctionsOfferModel.Empty);
        
        public readonly int FlowId;
        public readonly double EstimatedPrice;
        public readonly AuctionsOfferModel Offer;

        public AuctionsGameInfoModel(int flowId, double estimatedPrice, AuctionsOfferModel offer)
        {
            FlowId = flowId;
            EstimatedPrice = estimatedPrice;
            Offer = offer;
        }

        public bool HasOffer { get { return Offer != AuctionsOfferModel.Empty; } }
    }
}
