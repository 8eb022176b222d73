using BRITEVEX.SkuHandler.API.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.SkuHandler.API.View
{
    /// <summary>
    /// A SKU item's icon: its node, filled from the item's model.
    /// </summary>
    public interface ISkuIcon
    {
        AbstractNode Icon { get; }

        void SetModel(SkuModel model);

        void WithSkuOwner(ISkuOwner skuOwner);
    }
}
