/*
 * Parameters for the assets storage loader, carrying one asset key. They count as empty when the
 * key is null or empty.
 */
using Linq.Extras;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters;

namespace BRITEVEX.LevelRushRally.Arena.Loading.Loader.Parameters
{
    public class LevelRushRallyAssetsStorageLoaderParameters : ILoaderParameters
    {
        public string AssetKey { get; set; }
        public bool IsEmpty => AssetKey.IsNullOrEmpty();
    }
}
