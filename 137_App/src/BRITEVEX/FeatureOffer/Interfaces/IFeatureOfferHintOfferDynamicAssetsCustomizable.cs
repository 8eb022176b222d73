using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.FeatureOffer.Interfaces
{
    /// <summary>
    /// A hint offer popup whose images and texts come from the offer's dynamic asset pack (by asset name).
    /// </summary>
    public interface IFeatureOfferHintOfferDynamicAssetsCustomizable : IFeatureOfferDynamicAssetsCustomizable, ICustomizableViewItem
    {
    }
}
