/*
 * Per-SKU customizer: names the SKU it supports and adjusts that SKU's icon view and owner text.
 */
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.View;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.SkuHandler.Customizer
{
    public interface ISkuCustomizer
    {
        string SupportedSku { get; }
        void CustomizeIcon(SkuModel skuModel, ISkuIconView skuIconView);
        void CustomizeText(SkuModel skuModel, ISkuOwner skuOwner);
    }
}
