/*
 * Loads bundle descriptions for the context tournament's reward bundles and saves them under that
 * tournament's id. Execute runs synchronously and rejects a tournament whose stored model equals
 * the Empty sentinel. UpdateBundles then gathers the distinct, non-empty bundle ids and requests
 * them in one service call. It returns true when there is nothing to fetch, false on cancellation
 * or a short response, and otherwise whatever SetBundleModels returns.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.Bundles.API;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Context;
using BRITEVEX.ClansTournaments.Common.Storage;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
    public class UpdateTournamentBundlesCommand : IUpdateTournamentBundlesCommand
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("UpdateTournamentBundlesCommand");
        
        private readonly IBundlesService _bundlesService;
        private readonly ITournamentsRewardsBundlesInfoStorageMutable _rewardsBundlesInfoStorageMutable;
        private readonly IClansTournamentStorage _tournamentStorage;
        private readonly IClansTournamentsArenaContext _arenaContext;

        public UpdateTournamentBundlesCommand(
            IBundlesService bundlesService,
            ITournamentsRewardsBundlesInfoStorageMutable rewardsBundlesInfoStorageMutable,
            IClansTournamentStorage tournamentStorage,
            IClansTournamentsArenaContext arenaContext
        )
        {
            _bundlesService = bundlesService;
            _rewardsBundlesInfoStorageMutable = rewardsBundlesInfoStorageMutable;
            _tournamentStorage = tournamentStorage;
            _arenaContext = arenaContext;
        }
        
        public Task<bool> Execute(CancellationToken stopToken)
        {
            var tournamentModel = _tournamentStorage.GetTournamentInfoModel(_arenaContext.TournamentId);
            // A model equal to ClansTournamentInfoModel.Empty is treated as "no tournament info
            // stored", and no service call is made.
            if (tournamentModel == BRITEVEX.ClansTournaments.Common.Model.ClansTournamentInfoModel.Empty)
            {
                Log.Error("Can not update UpdateTournamentBundlesCommand, because no Tournament info in storage");
                return Task.FromResult(false);
            }

            return UpdateBundles(tournamentModel, stopToken);
        }

        private async Task<bool> UpdateBundles(BRITEVEX.ClansTournaments.Common.Model.ClansTournamentInfoModel tournamentModel, CancellationToken stopToken)
        {
            // For example, reward bundle ids ["b1", "", "b1", null, "b2"] reduce to ["b1", "b2"].
            var bundleIdList = tournamentModel.RewardModels.Select(reward => reward.BundleId)
                .Where(bundleId => !string.IsNullOrEmpty(bundleId))
                .Distinct()
                .ToArray();
            // With no bundle ids the run succeeds without calling the service or touching storage.
            if (bundleIdList.IsNullOrEmpty())
            {
                Log.Info("No need to update bundle info, because no bundleIds in rewards");
                return true;
            }

            var models = await _bundlesService.GetBundlesList(bundleIdList);
            // On cancellation the method returns false without logging, and the fetched models are
            // discarded.
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            // The response is checked by count: requesting two ids and receiving one fails, as
            // does a null or empty response.
            if (models.IsNullOrEmpty() || models.Length < bundleIdList.Length)
            {
                Log.Error("Bundles service response error, Not all bundles info received");
                return false;
            }

            return _rewardsBundlesInfoStorageMutable.SetBundleModels(tournamentModel.TournamentId, models);
        }
    }
}
