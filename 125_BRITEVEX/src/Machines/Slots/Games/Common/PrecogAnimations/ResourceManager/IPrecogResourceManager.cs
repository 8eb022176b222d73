/*
 * Takes asset configs, then asynchronously gives resource data for a set of asset names.
 */
using System.Threading.Tasks;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.ResourceManager
{
    public interface IPrecogResourceManager
    {
        void InitializeManager(PrecogAssetConfig[] assetConfiguration);

        Task<ResourceData> GetResourceData(string[] assetsNames);
    }
}
