using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.Bundles.API.Model
{
    /// <summary>
    /// One SKU of a bundle: the unit's id, how many times the SKU is given, and whether the reward filters keep it from
    /// the player (IsFiltered).
    /// </summary>
    public class BundleSkuUnitModel : SkuModel
    {
        /// <summary>No unit: what a lookup that finds none answers.</summary>
        public static readonly BundleSkuUnitModel Empty = new BundleSkuUnitModel(null, string.Empty, 0, string.Empty, false);

        public BundleSkuUnitModel(SkuDataModelBase data, string id, int multiplier, string skuId, bool isFiltered) : base(skuId, data)
        {
            Id = id;
            Multiplier = multiplier;
            IsFiltered = isFiltered;
        }

        public string Id { get; }

        public int Multiplier { get; }

        public bool IsFiltered { get; }

        /// <summary>The unit's SKU type: its SKU id.</summary>
        public string Type => SkuId;

        /// <summary>The amount the unit's data gives (0 for data with no amount).</summary>
        public double Amount => Data is BRITEVEX.SkuHandler.API.Model.Data.SkuDataAmountModel amount ? amount.Amount : 0;
    }
}
