using System.Linq;

namespace BRITEVEX.Bundles.API.Model
{
    /// <summary>
    /// A bundle: its id and name, all its SKU units, and those the player may be granted (FilteredSkuUnits). Empty is
    /// the one instance of no bundle.
    /// </summary>
    public class BundleModel
    {
        public static readonly BundleModel Empty = new BundleModel(string.Empty, string.Empty, new BundleSkuUnitModel[0]);

        public BundleModel(string id, string name, BundleSkuUnitModel[] skuUnits)
        {
            Id = id;
            Name = name;
            AllSkuUnits = skuUnits;
            FilteredSkuUnits = skuUnits.Where(unit => !unit.IsFiltered).ToArray();
        }

        public string Id { get; }

        public string Name { get; }

        public BundleSkuUnitModel[] AllSkuUnits { get; }

        public BundleSkuUnitModel[] FilteredSkuUnits { get; }
    }
}
