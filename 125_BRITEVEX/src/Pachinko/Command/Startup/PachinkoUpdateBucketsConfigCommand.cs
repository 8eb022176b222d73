/*
 * Resolves the bucket config for a board and stores it in IPachinkoBucketsConfigStorage. It looks
 * up a dynamic asset keyed by board id and picks the regular or deluxe entry by game mode. When
 * the asset is missing or has no buckets, a built-in default array is stored instead, so a call
 * that completes without an exception always leaves a config in the storage.
 */
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoUpdateBucketsConfigCommand
    {
        private const string AssetKeyTemplate = "ballinko_buckets_config_{0}";
        private const string RegularConfigAssetName = "regularConfig";
        private const string DeluxeConfigAssetName = "deluxeConfig";
        
        private readonly IDynamicAssetsService _assetsService;
        private readonly IPachinkoBucketsConfigStorage _bucketsConfigStorage;
        
        /// <summary>
        /// Built-in defaults with 11 entries each, used only when the dynamic asset yields nothing.
        /// </summary>
        private readonly int[] RegularConfig = { 2, 1, 0, 1, 0, 1, 0, 1, 0, 1, 2 };
        
        //deluxe
        private readonly int[] RegularDeluxe = { 2, 1, 0, 1, 0, 1, 0, 1, 0, 1, 2 };
        private readonly int[] HeatDeluxe = { 2, 1, 0, 1, 0, 1, 0, 1, 0, 1, 2 };
        
        public PachinkoUpdateBucketsConfigCommand(IDynamicAssetsService assetsService,
                                                  IPachinkoBucketsConfigStorage bucketsConfigStorage)
        {
            _assetsService = assetsService;
            _bucketsConfigStorage = bucketsConfigStorage;
        }

        public async Task Execute(string boardId, PachinkoGameMode gameMode, string boardType,
                                  CancellationToken token)
        {
            // For board id "7" the asset key is "ballinko_buckets_config_7"; Regular mode reads
            // "regularConfig" and any other mode reads "deluxeConfig".
            var assetName = string.Format(AssetKeyTemplate, boardId);
            var configType = gameMode == PachinkoGameMode.Regular ? RegularConfigAssetName : DeluxeConfigAssetName;
            var config =
                await _assetsService.GetAsset<Model.Config.PachinkoBucketsConfigModel>(new[] {assetName},
                                                                                       configType, token);

            // A null asset and an empty or null bucket array are both handled by falling back to
            // the defaults.
            if (config == null || config.bucketsConfig.IsNullOrEmpty())
            {
                _bucketsConfigStorage.SetBucketsConfig(GetDefaultBucketsConfig(gameMode, boardType));
                return;
            }

            _bucketsConfigStorage.SetBucketsConfig(config.bucketsConfig);
        }

        /// <summary>
        /// Regular mode gets RegularConfig on any board type; other modes get RegularDeluxe on
        /// "pachinko-classic" and HeatDeluxe on every other board type.
        /// </summary>
        private int[] GetDefaultBucketsConfig(PachinkoGameMode gameMode, string boardType)
        {
            if (gameMode == PachinkoGameMode.Regular)
            {
                return RegularConfig;
            }
            
            return boardType == "pachinko-classic" ? RegularDeluxe : HeatDeluxe;
        }
    }
}
