/*
 * Contract for asynchronously reading a numeric amount from one bundle SKU unit.
 */
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.Trophies.Reward.Service
{
    public interface ITrophiesSkuParser
    {
        Task<double> GetAmount(BundleSkuUnitModel skuUnit);
    }
}
