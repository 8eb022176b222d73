/*
 * Collects custom prize image URLs for the context tournament's rewards and stores them per rank
 * under the tournament id. Execute rejects a tournament whose model equals the Empty sentinel.
 * UpdateCustomImages then starts one dynamic-asset fetch for each reward with a non-empty AssetId
 * and waits for all of them. Each fetch pulls the upper and bottom URL keys out of the returned
 * text dictionary. The result is whatever SetCustomPrizesImages returns, or false on cancellation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Context;
using BRITEVEX.ClansTournaments.Common.Config;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.Common.Storage;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
    public class UpdateTournamentRewardsCustomImagesCommand : IUpdateTournamentRewardsCustomImagesCommand
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("UpdateTournamentRewardsCustomImagesCommand");
        /// <summary>
        /// These are keys looked up in each reward's text-asset dictionary. A missing key yields an
        /// empty URL.
        /// </summary>
        private const string UpperImageUrlKey = "PrizeUpperCustomImageUrl";
        private const string BottomImageUrlKey = "PrizeBottomCustomImageUrl";

        private readonly ITournamentsRewardsCustomImagesStorageMutable _rewardsCustomImagesStorageMutable;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IClansTournamentStorage _tournamentStorage;
        private readonly IClansTournamentsArenaContext _arenaContext;

        public UpdateTournamentRewardsCustomImagesCommand(
            ITournamentsRewardsCustomImagesStorageMutable rewardsCustomImagesStorageMutable,
            IDynamicAssetsService dynamicAssetsService,
            IClansTournamentStorage tournamentStorage,
            IClansTournamentsArenaContext arenaContext
        )
        {
            _rewardsCustomImagesStorageMutable = rewardsCustomImagesStorageMutable;
            _dynamicAssetsService = dynamicAssetsService;
            _tournamentStorage = tournamentStorage;
            _arenaContext = arenaContext;
        }

        public Task<bool> Execute(CancellationToken stopToken)
        {
            var tournamentModel = _tournamentStorage.GetTournamentInfoModel(_arenaContext.TournamentId);
            if (tournamentModel == ClansTournamentInfoModel.Empty)
            {
                Log.Error("Can not update UpdateTournamentRewardsCustomImagesCommand, because no Tournament info in storage");
                return Task.FromResult(false);
            }

            return UpdateCustomImages(tournamentModel, stopToken);
        }

        private async Task<bool> UpdateCustomImages(ClansTournamentInfoModel tournamentModel, CancellationToken stopToken)
        {
            // The array holds reward models, not ids. Rewards with no AssetId are dropped, so
            // their ranks get no image entry.
            var imageAssetIdList = tournamentModel.RewardModels.Where(reward => !string.IsNullOrEmpty(reward.AssetId))
                .ToArray();
            // The capacity matches the number of rewards with assets, one task each.
            var imagesTasks = new List<Task<TournamentPrizeAssetsModel>>(imageAssetIdList.Length);
            foreach (var assetId in imageAssetIdList)
            {
                imagesTasks.Add(GetPrizeCustomImages(assetId, stopToken));
            }

            // All fetches run concurrently. If any throws, WhenAll rethrows, and nothing is
            // stored.
            await Task.WhenAll(imagesTasks);
            // Cancellation discards every fetched result and returns false without storing.
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            // The stored array follows the order of the filtered rewards, one model per reward.
            return _rewardsCustomImagesStorageMutable.SetCustomPrizesImages(
                tournamentModel.TournamentId,
                imagesTasks.Where(task => task != null).Select(task => task.Result).ToArray()
            );
        }

        private async Task<TournamentPrizeAssetsModel> GetPrizeCustomImages(ClansTournamentRewardModel rewardModel, CancellationToken stopToken)
        {
            // This call passes cacheEvenCanceled as true, whereas the main-assets command passes
            // false.
            var assets = await _dynamicAssetsService.GetTextAssetsWithCache(
                rewardModel.AssetId
                , ClansTournamentsRewardsAssetsConst.TournamentPrizesAssets,
                stopToken,
                cacheEvenCanceled: true
            );

            // For example, rank 2 whose dictionary holds only PrizeUpperCustomImageUrl = "u"
            // produces a model of (2, "u", "").
            var foundUpper = assets.TryGetValue(UpperImageUrlKey, out var upperUrl);
            var foundBottom = assets.TryGetValue(BottomImageUrlKey, out var bottomUrl);
            return new TournamentPrizeAssetsModel(
                rewardModel.Rank,
                foundUpper ? upperUrl : string.Empty,
                foundBottom ? bottomUrl : string.Empty
            );
        }
    }
}
