/*
 * Resolves the amount of a bundle SKU unit. Units of type "34" are counted by summing TotalCount
 * over all collectibles packages fetched from the service, and an empty package list gives 0.
 * Every other type returns its own Amount.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.SlotoCards.API.Service;

namespace BRITEVEX.Trophies.Reward.Service
{
    public class TrophiesSkuParser : ITrophiesSkuParser
    {
        private readonly ICollectiblesService _collectiblesService;

        public TrophiesSkuParser(ICollectiblesService collectiblesService)
        {
            _collectiblesService = collectiblesService;
        }

        public async Task<double> GetAmount(BundleSkuUnitModel skuUnit)
        {
            if (skuUnit.Type == "34")
            {
                var packages = (await _collectiblesService.GetAllPackagesInfo()).Packages;
                return packages.Sum(p => p.TotalCount);
            }
            return skuUnit.Amount;
        }
    }
}
