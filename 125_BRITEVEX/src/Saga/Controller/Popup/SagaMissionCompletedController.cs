/*
 * Shows the mission-completed popup with assets tagged "saga_mission_completed" and passes the
 * presenter whether every task of the step is finished and whether the islands-only flow setting
 * is on. The popup result then goes through Process. A Success result first publishes a
 * close-machine event, then awaits a request that switches saga navigation to the profile-or-lobby
 * type. Any other result is returned unchanged and publishes nothing. TrySetData always reports
 * success, so data setup never fails this popup.
 */
using BRITEVEX.Saga.Enum;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.Contracts;
using System.Threading.Tasks;
using BRITEVEX.Saga.View.Popup;
using XLog;

namespace BRITEVEX.Saga.Controller.Popup
{
    public class SagaMissionCompletedController : SagaPopupControllerBase<SagaMissionCompletedPopupPresenter,
        SagaMissionCompletedPopup, ISagaMissionCompletedView>
    {
        private readonly IEventBusPublisher _eventBusService;
        private readonly bool _allMissionsCompleted;
        private readonly BRITEVEX.Saga.Settings.ISagaSettings _sagaSettings;

        protected override Logger Log => LogManager.Default.GetLogger(nameof(SagaMissionCompletedController));

        public SagaMissionCompletedController(SagaMissionCompletedControllerParameters controllerParameters,
            IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler,
            IEventBusPublisher eventBusService, BRITEVEX.Saga.Settings.ISagaSettings sagaSettings) :
            base(presenterFactory, assetsHandler)
        {
            _eventBusService = eventBusService;
            _sagaSettings = sagaSettings;
            // Copied once at construction from the parameters built by the activation controller;
            // it does not change while the popup is open.
            _allMissionsCompleted = controllerParameters.IsLastTaskFinished;
        }

        protected override string AssetsTag { get; } = "saga_mission_completed";

        protected override Task<bool> TrySetData()
        {
            Presenter.SetCompletedMissions(_allMissionsCompleted, _sagaSettings.IsOnlyIslandsFlow);
            return Task.FromResult(true);
        }

        protected override async Task<SagaPopupResult> Process(SagaPopupResult popupResult)
        {
            // Only Success leaves the machine; closing the popup any other way keeps the player
            // where they are.
            if (popupResult == SagaPopupResult.Success)
            {
                _eventBusService.PublishSimple("BRITEVEX.Machines", "CloseMachine");
                // The close-machine event is published without waiting, while the navigation
                // request is awaited, so Process returns only after that request completes.
                await _eventBusService.PublishRequestWithoutResponseSafe("BRITEVEX.Saga", "ChangeNavigationType",
                    new SagaNavigationParameters() { NavigationType = (int)SagaNavigationType.FromProfileOrLobby });
            }

            return popupResult;
        }
    }
}
