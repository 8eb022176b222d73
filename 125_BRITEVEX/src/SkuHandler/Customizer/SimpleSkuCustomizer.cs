/*
 * Base for per-SKU customizers. By default the icon takes the subclass's SkuStateName and the text
 * is cleared; subclasses override either method for data-driven icons or text.
 */
namespace BRITEVEX.SkuHandler.Customizer
{
    public abstract class SimpleSkuCustomizer : ISkuCustomizer
    {
        public abstract string SupportedSku { get; }
        protected abstract string SkuStateName { get; }

        public virtual void CustomizeIcon(API.Model.SkuModel skuModel, View.ISkuIconView skuIconView)
        {
            skuIconView.SetSkuIcon(SkuStateName);
        }

        public virtual void CustomizeText(API.Model.SkuModel skuModel, API.View.ISkuOwner rewardView)
        {
            rewardView.SetText(string.Empty);
        }
    }
}
