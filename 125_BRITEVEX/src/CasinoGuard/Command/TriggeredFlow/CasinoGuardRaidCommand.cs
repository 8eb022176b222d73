/*
 * Handles a raid notification for the current challenge. A raid whose index is not newer than the
 * last seen index is ignored. A full raid runs the full raid controller, then stores the raid's
 * current rewards and publishes RaidOccurred. Any other raid type runs the failed raid controller
 * and publishes RaidPrevented. Either way, the repository then records the consumed jars and the
 * raid index, and the server acknowledgement is awaited.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CasinoGuard.Raid.Controller;
using BRITEVEX.CasinoGuard.Raid.Controller.Param;
using BRITEVEX.CasinoGuard.Raid.Model;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using XLog;

namespace BRITEVEX.CasinoGuard.Command.TriggeredFlow {
    public class CasinoGuardRaidCommand {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CasinoGuardRaidCommand));
        private readonly ICasinoGuardService _casinoGuardService;
        private readonly IEventBusService _eventBusService;
        private readonly IContextlessControllerRunner _contextlessControllerRunner;

        public CasinoGuardRaidCommand(ICasinoGuardService casinoGuardService, IEventBusService eventBusService,
            IContextlessControllerRunner contextlessControllerRunner) {
            _casinoGuardService = casinoGuardService;
            _eventBusService = eventBusService;
            _contextlessControllerRunner = contextlessControllerRunner;
        }

        public async Task Execute(IControllerBase parentController, CasinoGuardChallengeRepository challengeRepository,
            CasinoGuardRaidModel raidModel, CancellationToken cancellationToken) {
            Log.Info("Raid occured received");
            var lastSeenRaidIndex = challengeRepository.ChallengeModel.LastSeenRaidIndex;
            Log.Info($"Raid index: {raidModel.RaidIndex} last seen index: {lastSeenRaidIndex}");
            // Only indexes above the last seen one are shown. For example, with a last seen index
            // of 3, a raid with index 3 is skipped and a raid with index 4 is handled.
            if (raidModel.RaidIndex <= lastSeenRaidIndex) {
                Log.Info($"Raid with index {raidModel.RaidIndex} was already seen, skipping.");
                return;
            }

            if (raidModel.RaidType == CasinoGuardRaidType.Full) {
                await _contextlessControllerRunner.RunUnsafe
                    <CasinoGuardFullRaidController, CasinoGuardFullRaidControllerParams, Unit>(parentController,
                        new CasinoGuardFullRaidControllerParams(raidModel, challengeRepository),
                        null, null, cancellationToken);
                // The repository takes the raid's current rewards only after the full raid
                // controller has finished.
                challengeRepository.UpdateRewards(raidModel.CurrentRewards);
                _eventBusService.PublishSimple("CasinoGuard.Topic", "CasinoGuard.RaidOccurredEvent");
            }
            else {
                // Every raid type other than Full takes this branch.
                await _contextlessControllerRunner.RunUnsafe
                    <CasinoGuardFailedRaidController, Unit>(parentController, null, null, cancellationToken);
                _eventBusService.PublishSimple("CasinoGuard.Topic", "CasinoGuard.RaidPreventedEvent");
            }

            // The repository is updated before the acknowledgement is awaited. If the
            // acknowledgement throws, the local update has already happened.
            challengeRepository.UpdateWithRaid(raidModel.JarsConsumed, raidModel.RaidIndex);
            // The acknowledgement uses the parent's stop token, not cancellationToken. Cancelling
            // cancellationToken after the popup therefore does not stop it.
            await _casinoGuardService.AcknowledgeRaid(raidModel.ChallengeId, raidModel.RaidIndex,
                parentController.StopToken);
        }
    }
}
