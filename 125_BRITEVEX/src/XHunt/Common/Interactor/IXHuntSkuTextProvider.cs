/*
 * Produces text for a bundle sku unit model.
 */
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.XHunt.Common.Interactor
{
    public interface IXHuntSkuTextProvider
    {
        string GetSkuText(BundleSkuUnitModel skuModel);
    }
}
