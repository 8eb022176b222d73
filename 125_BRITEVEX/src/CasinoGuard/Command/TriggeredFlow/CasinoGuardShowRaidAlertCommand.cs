/*
 * Shows the raid alert for the current challenge. It fetches a fresh challenge model, starts the
 * raid alert timer from the next raid time and stores the model in the repository that the alert
 * controller receives. After the alert controller finishes, it updates the timer and publishes
 * RaidAlertShown. An invalid DTO or a cancellation is logged and swallowed, so the caller sees the
 * command complete normally. In that case the remaining steps and the event are skipped.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Raid.Controller;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Timer.Service;
using XLog;

namespace BRITEVEX.CasinoGuard.Command.TriggeredFlow {
    public class CasinoGuardShowRaidAlertCommand {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CasinoGuardShowRaidAlertCommand));
        private readonly ICasinoGuardTimeService _timeService;
        private readonly IContextlessControllerRunner _contextlessControllerRunner;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly ICasinoGuardService _casinoGuardService;

        public CasinoGuardShowRaidAlertCommand(ICasinoGuardTimeService timeService,
            IContextlessControllerRunner contextlessControllerRunner,
            IEventBusPublisher eventBusPublisher,
            ICasinoGuardService casinoGuardService) {
            _timeService = timeService;
            _contextlessControllerRunner = contextlessControllerRunner;
            _eventBusPublisher = eventBusPublisher;
            _casinoGuardService = casinoGuardService;
        }

        public async Task Execute(IControllerBase parentController, CasinoGuardChallengeRepository modelRepository,
            CancellationToken cancellationToken) {
            Log.Info("Raid alert received");
            try {
                var model = await _casinoGuardService.GetChallengeModel(cancellationToken);
                // The timer is started from the fetched model before the alert is shown, so it is
                // already running while the alert is open.
                _timeService.StartRaidAlertTimer(model.NextRaidUtc);
                // The model is stored before the controller runs, because the controller receives
                // this repository as its parameter.
                modelRepository.SetChallengeModel(model);

                await _contextlessControllerRunner.RunUnsafe
                    <CasinoGuardRaidAlertController, CasinoGuardChallengeRepository, Unit>(parentController, modelRepository,
                        null, null, cancellationToken);

                // This update happens only after the alert controller returns.
                _timeService.UpdateStartedRaidAlertTimer();
                _eventBusPublisher.PublishSimple("CasinoGuard.Topic", "CasinoGuard.RaidAlertShownEvent");
            }
            catch (CasinoGuardInvalidDtoException e) {
                // Steps after the one that threw do not run, so no event is published for this
                // alert.
                Log.Error(e.Message);
            }
            catch (System.OperationCanceledException e) {
                // Cancellation is logged with its stack trace and is not rethrown.
                Log.Info($"Casino guard raid alert cancelled, stack trace = {e.StackTrace}");
            }
        }
    }
}
