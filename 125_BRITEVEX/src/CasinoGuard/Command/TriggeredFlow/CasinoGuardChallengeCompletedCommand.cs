/*
 * Handles the end of a challenge. It builds a completion model from the payload and stops the
 * challenge timeout timer. If a deluxe offer is present, it preloads that offer's assets. It then
 * shows the challenge popup and waits for it to finish, and only then announces completion on the
 * event bus. The preload and the popup both use the parent controller's stop token, so stopping
 * the parent cuts the flow short. In that case the completion event is not published.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CasinoGuard.ChallengePopup.Controller;
using BRITEVEX.CasinoGuard.ChallengePopup.Model;
using BRITEVEX.CasinoGuard.Dto.MessagePayload;
using BRITEVEX.CasinoGuard.Model.Builder;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Timer.Service;
using XLog;

namespace BRITEVEX.CasinoGuard.Command.TriggeredFlow {
    public class CasinoGuardChallengeCompletedCommand {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CasinoGuardChallengeCompletedCommand));
        private readonly IEventBusService _eventBusService;
        private readonly IContextlessControllerRunner _contextlessControllerRunner;
        private readonly ICasinoGuardModelBuilder _modelBuilder;
        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly ICasinoGuardTimeService _timeService;

        public CasinoGuardChallengeCompletedCommand(IEventBusService eventBusService,
            IContextlessControllerRunner contextlessControllerRunner, ICasinoGuardModelBuilder modelBuilder,
            ICasinoGuardViewFactory viewFactory, ICasinoGuardTimeService timeService) {
            _eventBusService = eventBusService;
            _contextlessControllerRunner = contextlessControllerRunner;
            _modelBuilder = modelBuilder;
            _viewFactory = viewFactory;
            _timeService = timeService;
        }

        public async Task Execute(IControllerBase parentController,
            CasinoGuardChallengeCompletePayload completePayload) {
            Log.Info("Challenge completed received");
            var completeModel = _modelBuilder.BuildCompleteModel(completePayload);
            
            // The timer is stopped before the awaits below, so it is no longer running while
            // assets load or the popup is open.
            _timeService.StopChallengeTimeoutTimer();
            
            if (completeModel.HasDeluxeOffer) {
                // The offer assets are loaded only when the model has a deluxe offer. They must be
                // ready before the popup, which receives the offer, is shown.
                await  _viewFactory.Load("casino_guard_deluxe_offer", parentController.StopToken);
            }
            
            // Whether rewards exist decides the popup type. For example, a model with no rewards
            // gets the Losing popup even when it carries a deluxe offer.
            var popupType = completeModel.HasRewards
                ? CasinoGuardChallengePopupType.End
                : CasinoGuardChallengePopupType.Losing;
            var popupModel = new CasinoGuardChallengePopupModel(
                completeModel.AssetId,
                popupType,
                completeModel.Rewards,
                completeModel.DeluxeOffer);
            // This await lasts until the popup controller finishes, so the steps after it wait for
            // the player to close the popup.
            await _contextlessControllerRunner.RunUnsafe
                <CasinoGuardChallengePopupController, CasinoGuardChallengePopupModel, Unit>(parentController, popupModel,
                    null, null, parentController.StopToken);

            // The event is published only after the popup returns. An exception or cancellation
            // from the runner skips it.
            _eventBusService.PublishSimple("CasinoGuard.Topic", "CasinoGuard.CompleteChallengeEvent");
        }
    }
}
