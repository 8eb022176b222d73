/*
 * Builds the wall model for a challenge bonus message by wrapping the ordinary challenge model
 * with a bundle image URL, the bundle's first SKU unit and the reward id. Provide first checks the
 * payload. It then starts three jobs at once: the plain challenge model from
 * WallChallengeModelProvider, the bundle lookup by the payload's bundle id, and caching of the
 * reward asset. Once all three finish, each result is checked in turn. Any failure is logged and
 * returned as WallMessageModel.Empty, so callers get either a complete bonus model or Empty.
 */
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Challenge;
using BRITEVEX.Wall.Model.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using Monosyne.Ext;

namespace BRITEVEX.Wall.Challenge.Model
{
    /// <summary>
    /// Answers to the "ChallengesBonusEvent" message type and reuses WallChallengeModelProvider to
    /// build the challenge fields shared with plain challenge messages.
    /// </summary>
    public class WallChallengeBonusModelProvider : IWallMessageModelProvider
    {
        /// <summary>
        /// This is the concrete provider rather than the interface, because the bonus model wraps
        /// the exact WallChallengeMessageModel that it builds from the same dto.
        /// </summary>
        private readonly WallChallengeModelProvider _wallChallengeModelProvider;
        private readonly IClanChallengeRewardImageProvider _clanChallengeRewardImageProvider;
        private readonly IBundlesService _bundlesService;

        public WallChallengeBonusModelProvider(WallChallengeModelProvider wallChallengeModelProvider,
            IClanChallengeRewardImageProvider clanChallengeRewardImageProvider,
            IBundlesService bundlesService)
        {
            _wallChallengeModelProvider = wallChallengeModelProvider;
            _clanChallengeRewardImageProvider = clanChallengeRewardImageProvider;
            _bundlesService = bundlesService;
        }

        public string MessageType
        {
            get { return "ChallengesBonusEvent"; }
        }

        /// <summary>
        /// Returns Empty for an invalid dto, an Empty or non-challenge inner model, an empty bundle
        /// list, a null bundle, or a bundle whose first SKU unit is missing or Empty.
        /// </summary>
        public async Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto,
            long serverTimestampMs)
        {
            if (!IsDtoValid(messageDto))
                return WallMessageModel.Empty;

            Task<IWallMessageModel> challengeMessageModelTask = _wallChallengeModelProvider.Provide(usersInfo,
                messageDto, serverTimestampMs);

            // IsDtoValid has already rejected a null bundleId, so Value is present here; the id is
            // sent as text in a one-element array.
            long bundleId = messageDto.payload.bundleId.Value;
            Task<BundleModel[]> bundlesTask = _bundlesService.GetBundlesList(new[] {bundleId.ToString()});

            Task cacheAssetsTask = _clanChallengeRewardImageProvider.CacheRewardsAssets(new[] {messageDto.payload.rewardAssetId});
            // All three calls have started before this await, so they overlap. If any of them
            // throws, the exception surfaces here and none of the checks below run.
            await Task.WhenAll(challengeMessageModelTask, bundlesTask, cacheAssetsTask);

            // This reference comparison against the Empty instance comes before the cast, so the
            // log tells an empty result apart from a result of another type.
            if (challengeMessageModelTask.Result == WallChallengeMessageModel.Empty)
            {
                Log.Error("Failed to provide Model. WallChallengeMessageModel is Empty");
                return WallMessageModel.Empty;
            }
            
            WallChallengeMessageModel challengeMessageModel = challengeMessageModelTask.Result as WallChallengeMessageModel;
            if (challengeMessageModel == null)
            {
                Log.Error("Failed to provide Model. Can not to cast WallChallengeMessageModel");
                return WallMessageModel.Empty;
            }

            if (bundlesTask.Result.IsNullOrEmpty())
            {
                Log.Error("Failed to provide Model. bundlesTask.Result is IsNullOrEmpty");
                return WallMessageModel.Empty;
            }
            
            // Only one id was requested, so only the first returned bundle is used.
            var bundleModel = bundlesTask.Result.FirstOrDefault();
            if (bundleModel == null)
            {
                Log.Error("Failed to provide Model. bundleModel is null");
                return WallMessageModel.Empty;
            }

            // The image URL is resolved only after CacheRewardsAssets has completed for the same
            // reward asset id.
            var bundleImageUrl = _clanChallengeRewardImageProvider.GetImageUrl(messageDto.payload.rewardAssetId, bundleModel);

            // Only the bundle's first SKU unit goes into the model; if that unit is null or Empty,
            // the whole model is dropped.
            var skuUnitModel = bundleModel?.AllSkuUnits.FirstOrDefault();
            if (skuUnitModel == null || skuUnitModel == BundleSkuUnitModel.Empty)
            {
                Log.Error("Failed to provide Model. BundleSkuUnitModel is Empty");
                return WallMessageModel.Empty;
            }

            string rewardId = messageDto.payload.rewardId;
            
            return new WallChallengeBonusMessageModel(challengeMessageModel, bundleImageUrl,
                skuUnitModel, rewardId);
        }

        /// <summary>
        /// Checks only the fields this provider reads itself (payload, rewardId, bundleId). The
        /// challenge fields are checked by the inner provider's own validation.
        /// </summary>
        private bool IsDtoValid(GettingWallMessageDto messageDto)
        {
            if (messageDto == null)
            {
                Log.Error("Failed to build Model. messageDto is null");
                return false;
            }

            if (messageDto.payload == null)
            {
                Log.Error("Failed to build Model. messageDto.payload is null");
                return false;
            }

            if (string.IsNullOrEmpty(messageDto.payload.rewardId))
            {
                Log.Error($"Failed to build Model. GettingWallMessageDto payload.rewardId IsNullOrEmpty.");
                return false;
            }

            if (messageDto.payload.bundleId == null)
            {
                Log.Error($"Failed to build Model. GettingWallMessageDto payload.bundleId is missed.");
                return false;
            }

            return true;
        }


        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallChallengeBonusModelProvider));
    }
}
