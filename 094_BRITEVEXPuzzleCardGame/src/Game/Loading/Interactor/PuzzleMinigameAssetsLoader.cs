/*
 * Looks up media URLs for the minigame reward icons and records each one in the minigame assets
 * storage under its reward type. The names requested are the keys of _assetNameToRewardTypeMap, so
 * adding a pair there is enough for a new icon to be requested and stored.
 */
using BRITEVEX.DynamicAssets.API;
using SF.Common.Utils;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Storage;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PuzzleCardGame.Game.Loading.Interactor
{
    public class PuzzleMinigameAssetsLoader : IPuzzleGameAssetsLoader
    {
        private const string DynamicIconsAssetId = "7";
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IPuzzleMinigameAssetsStorageMutable _storage;

        /// <summary>
        /// Maps an asset name returned by the service to the reward type its URL is stored under;
        /// it holds one entry.
        /// </summary>
        private readonly Dictionary<string, PuzzleGameRewardType> _assetNameToRewardTypeMap = new Dictionary<string, PuzzleGameRewardType>
        {
            {"extraPicks", PuzzleGameRewardType.BlastExtraPicks },
        };

        public PuzzleMinigameAssetsLoader(IDynamicAssetsService dynamicAssetsService,
            IPuzzleMinigameAssetsStorageMutable storage)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _storage = storage;
        }

        public async Task<bool> LoadAssets()
        {
            var assetNames = _assetNameToRewardTypeMap.Keys.ToArray();
            var urls = await _dynamicAssetsService.GetMediaUrlAssetsWithCache(DynamicIconsAssetId, assetNames, CancellationToken.None);
            // Returned entries whose name is not in the map are skipped, while an "extraPicks"
            // entry is stored under BlastExtraPicks. The method returns true whether or not any
            // URL came back.
            urls.Each(kvp =>
            {
                if (_assetNameToRewardTypeMap.TryGetValue(kvp.Key, out var type))
                {
                    _storage.SetRewardAssetUrl(type, kvp.Value);
                }
            });
            return true;
        }
    }
}
