/*
 * Customizes an icon from an SKU id and its data, returning whether it did so, in the Try pattern.
 */
namespace BRITEVEX.CasinoGuard.SKUsIcons.IconsCustomizer.Skus
{
    using SF.Common.Model;
    using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
    using BRITEVEX.SkuHandler.API.Model.Data;

    public interface ICasinoGuardSkuCustomizer
    {
        bool TryCustomize(SkuId skuId, SkuDataModelBase skuData, ICasinoGuardSkuIcon icon);
    }
}
