/*
 * Loads and caches everything a Blast pick game needs before it is shown, and forwards item picks.
 * GetBoardInfo runs three steps in order: board info from the pick-game service, then the cover
 * config and cover images from dynamic assets, then jackpot progress if the current board's reward
 * holds a jackpot unit. A failed step resets the cached model to Empty, while a cancelled step
 * returns and leaves the previous cache untouched. Callers read the result through
 * GetCachedBoardInfo after the await.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using SF.Common.Logging;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.ProgressiveJackpot.API.Model;
using BRITEVEX.ProgressiveJackpot.API.Service;
using BRITEVEX.PickGame.API.Service;
using XLog;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.BlastGame.Model;
using BRITEVEX.BlastGame.Model.Dto;

namespace BRITEVEX.BlastGame.Service
{
    public class BlastGameService : IBlastGameService
    {
        private readonly IProgressiveJackpotService _progressiveJackpotService;
        private readonly IPickGameService _pickGameService;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        /// <summary>
        /// Set at the start of GetBoardInfo and read inside LoadAssets, so it must be assigned
        /// before LoadAssets runs; each call replaces it.
        /// </summary>
        private CancellationToken _stopToken;
        
        private BlastGameFeatureModel _featureModel = BlastGameFeatureModel.Empty;
        /// <summary>
        /// Returns whatever the last finished GetBoardInfo left, and Empty before that; reading it
        /// never starts a load.
        /// </summary>
        public BlastGameFeatureModel GetCachedBoardInfo => _featureModel;

        /// <summary>
        /// Every pick-game request from this service carries the Blast game type.
        /// </summary>
        private const PickGameType GameType = PickGameType.Blast;

        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(BlastGameService));

        public BlastGameService(
            IProgressiveJackpotService progressiveJackpotService,
            IPickGameService pickGameService,
            IDynamicAssetsService dynamicAssetsService)
        {
            _progressiveJackpotService = progressiveJackpotService;
            _pickGameService = pickGameService;
            _dynamicAssetsService = dynamicAssetsService;
        }

        public async Task GetBoardInfo(long pickGameId, CancellationToken stopToken)
        {
            _stopToken = stopToken;
            
            PickGameBoardInfoModel boardModel = await _pickGameService.GetBoardInfo(pickGameId, GameType);
            // Each await is followed by a cancellation check that returns without writing
            // _featureModel, so a stopped load never publishes a partial model.
            if(_stopToken.IsCancellationRequested)
                return;
            
            // An Empty board ends the load here, before any asset request is made.
            if (boardModel == PickGameBoardInfoModel.Empty)
            {
                _featureModel = BlastGameFeatureModel.Empty;
                return;
            }
            
            // Assets come from the board's AssetId; LoadAssets logs its own reason when it returns
            // Empty.
            BlastGameAssetsModel assetsModel = await LoadAssets(boardModel.AssetId);
            if(_stopToken.IsCancellationRequested)
                return;
            
            if (assetsModel == BlastGameAssetsModel.Empty)
            {
                _featureModel = BlastGameFeatureModel.Empty;
                return;
            }
            
            // Boards without a jackpot unit keep this Empty jackpot, which makes HasJackpot false.
            var jackpotModel = ProgressiveJackpotProgressModel.Empty;

            // Looks for the reward unit whose SkuId equals the literal; this overload returns the
            // supplied Empty unit when nothing matches, so no null check is needed.
            var progressiveJackpotSkuUnit = boardModel.CurrentBoard.BoardReward.AllSkuUnits.FirstOrDefault(b => b.SkuId == "200004", Bundles.API.Model.BundleSkuUnitModel.Empty);
            if (progressiveJackpotSkuUnit != Bundles.API.Model.BundleSkuUnitModel.Empty)
            {
                // jackpotId is null when the unit's Data is not a SkuDataProgressiveJackpotModel.
                var jackpotId = (progressiveJackpotSkuUnit.Data as SkuHandler.API.Model.Data.SkuDataProgressiveJackpotModel)?.JackpotId;
                jackpotModel = await GetJackpotModel(jackpotId);
                if(_stopToken.IsCancellationRequested)
                    return;
                // A board that carries a jackpot unit but whose progress comes back Empty counts
                // as a total failure, not as a board without a jackpot.
                if (jackpotModel == ProgressiveJackpotProgressModel.Empty)
                {
                    _featureModel = BlastGameFeatureModel.Empty;
                    return;
                }
            }
            
            // Reached only when every step succeeded and nothing was cancelled.
            _featureModel = new BlastGameFeatureModel(boardModel, jackpotModel, assetsModel);
        }
        
        /// <summary>
        /// Forwards to the progressive jackpot service; being public, it can be called apart from
        /// GetBoardInfo.
        /// </summary>
        public Task<ProgressiveJackpotProgressModel> GetJackpotModel(string jackpotId)
        {
            return _progressiveJackpotService.GetProgress(jackpotId);
        }

        /// <summary>
        /// Makes two dependent fetches under the same asset id: first the coversConfig object, then
        /// one media asset per cover name in it. For covers named "a" and "b" it requests ["a",
        /// "b"]. It returns Empty on cancellation or when either fetch yields nothing.
        /// </summary>
        private async Task<BlastGameAssetsModel> LoadAssets(string assetId)
        {
            var coverParametersList = await _dynamicAssetsService
                .GetObjectAssetWithCache<BlastGameCoverParametersListDto>(
                assetId: assetId, 
                "coversConfig", 
                _stopToken);
            
            if (_stopToken.IsCancellationRequested)
                return BlastGameAssetsModel.Empty;
            
            // A null config, a null covers list and an empty list all count as failure.
            if (coverParametersList?.covers == null || coverParametersList.covers.Count == 0)
            {
                Log.Error(LogCategory.Feature, "BlastGame: Covers config initialization failed!");
                return BlastGameAssetsModel.Empty;
            }

            // A deferred query; ToArray below builds the name array once.
            var imageNames = coverParametersList.covers.Select(x => x.coverName);
            var imageAssets = await _dynamicAssetsService
                .GetMediaAssetsWithCache(assetId, imageNames.ToArray(), _stopToken);
            if (_stopToken.IsCancellationRequested)
                return BlastGameAssetsModel.Empty;
            
            // Only a null or empty result fails; a dictionary holding fewer streams than there are
            // cover names is accepted as is.
            if (imageAssets == null || imageAssets.Count == 0)
            {
                Log.Error(LogCategory.Feature, "BlastGame: Cover image assets initialization failed!");
                return BlastGameAssetsModel.Empty;
            }
            
            return new BlastGameAssetsModel(imageAssets, coverParametersList);
        }
        
        /// <summary>
        /// Sends a pick to the pick-game service as a Blast game; the cached model is not changed.
        /// </summary>
        public Task<PickGamePickItemModel> PickItem(long pickGameId, int itemId)
        {
            return _pickGameService.PickItem(pickGameId, itemId, GameType);
        }
    }
}
