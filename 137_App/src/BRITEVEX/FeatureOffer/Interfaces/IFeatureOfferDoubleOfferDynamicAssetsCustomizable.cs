using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.FeatureOffer.Interfaces
{
    /// <summary>
    /// A double offer popup whose images and texts come from the offer's dynamic asset pack (by asset name).
    /// </summary>
    public interface IFeatureOfferDoubleOfferDynamicAssetsCustomizable : IFeatureOfferDynamicAssetsCustomizable, ICustomizableViewItem
    {
    }
}
