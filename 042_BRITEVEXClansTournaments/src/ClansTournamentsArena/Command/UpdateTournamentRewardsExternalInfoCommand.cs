/*
 * Runs the bundle, custom prize image and SKU image update commands concurrently and reports
 * success only when all three return true.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Command.Rewards;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
    public class UpdateTournamentRewardsExternalInfoCommand : IUpdateTournamentRewardsExternalInfoCommand
    {
        private readonly IUpdateTournamentBundlesCommand _updateBundlesCommand;
        private readonly IUpdateTournamentRewardsCustomImagesCommand _updateCustomImagesCommand;
        private readonly IUpdateTournamentSkuImagesCommand _updateSkuImagesCommand;

        public UpdateTournamentRewardsExternalInfoCommand(
            IUpdateTournamentBundlesCommand updateBundlesCommand,
            IUpdateTournamentRewardsCustomImagesCommand updateCustomImagesCommand,
            IUpdateTournamentSkuImagesCommand updateSkuImagesCommand
        )
        {
            _updateBundlesCommand = updateBundlesCommand;
            _updateCustomImagesCommand = updateCustomImagesCommand;
            _updateSkuImagesCommand = updateSkuImagesCommand;
        }
        
        public async Task<bool> Execute(CancellationToken stopToken)
        {
            // All three commands are started before anything is awaited, so their service calls
            // overlap.
            var updateBundlesTask = _updateBundlesCommand.Execute(stopToken);
            var updateCustomPrizeImagesTask = _updateCustomImagesCommand.Execute(stopToken);
            var updateSkuImagesTask = _updateSkuImagesCommand.Execute(stopToken);

            await Task.WhenAll(updateBundlesTask, updateCustomPrizeImagesTask, updateSkuImagesTask);
            // The three tasks have already completed, so Result does not block. A faulted task
            // makes WhenAll throw, and Execute then throws rather than returning false.
            return updateBundlesTask.Result && updateCustomPrizeImagesTask.Result && updateSkuImagesTask.Result;
        }
    }
}
