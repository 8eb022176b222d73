using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ElevatorMiniGame.Common.Loader
{
    /// <summary>
    /// Reads mini game text assets by key, either one by name or many by shared prefix.
    /// </summary>
    internal interface IElevatorMiniGameDynamicAssetsExtractor
    {
        /// <summary>
        /// Asynchronously loads an asset's content using specified key and name.
        /// </summary>
        /// <param name="assetKey">Asset key (common name of files of specified type)</param>
        /// <param name="assetName">Asset name (full name of current file)</param>
        /// <param name="stopToken">Token to cancel execution</param>
        /// <returns>Asset's content.</returns>
        Task<string> GetDynamicAsset(string assetKey, string assetName, CancellationToken stopToken);

        /// <summary>
        /// Asynchronously gets all dynamic assets with specified key and name start using ":" delimiter.
        /// </summary>
        /// <param name="assetKey">Asset key (common name of files of specified type)</param>
        /// <param name="assetsNamePrefix">Asset prefix</param>
        /// <param name="cutKeyPrefix">Set true to cut asset's key from names of assets returned.</param>
        /// <param name="stopToken">Token to cancel execution</param>
        Task<Dictionary<string, string>> GetAssetsWithPrefix(string assetKey, string assetsNamePrefix,
            bool cutKeyPrefix, CancellationToken stopToken);
    }
}
