/*
 * Rewrites text for a SKU model, declaring the SKU ids it supports.
 */
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public interface ISkuTextCustomizer
    {
        string[] SupportedSkus { get; }
        string Customize(SkuModel skuModel, string text);
    }
}
