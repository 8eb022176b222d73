/*
 * Watches the mini-game storage and, for each ready game, opens a
 * StampCardsMiniGamePopupController under a lock on the shared observable view context. Start
 * subscribes to the storage event and checks once for a game that is already waiting. Preview
 * games from the tutorial are skipped. The controller answers the
 * WaitUntilStampsReceivingAnimationShown request with a source that is pending only while the
 * popup controller runs, and completed otherwise.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.Storage;
using XLog;

namespace BRITEVEX.StampCards.Controller.PaymentPageFacelift {
    
public class StampCardsMiniGameObserverController : ControllerBase {
    private static readonly Logger Log = LogManager.Default.GetLogger("StampCardsMiniGameObserverController");

    private readonly IOverlayFactory _overlayFactory;
    private readonly IEventBusSubscriber _eventBusSubscriber;
    private readonly IObservableViewContext _observableViewContext;
    private readonly IStampMiniGamesStorage _miniGamesStorage;
    private readonly IControllerFactory _controllerFactory;

    private IDisposable _stampRewardShownRequestSubscription;
    private TaskCompletionSource<bool> _animationTaskCompletionSource = new TaskCompletionSource<bool>();

    public StampCardsMiniGameObserverController(
        IOverlayFactory overlayFactory,
        IEventBusSubscriber eventBusSubscriber,
        IObservableViewContext observableViewContext,
        IStampMiniGamesStorage miniGamesStorage,
        IControllerFactory controllerFactory) {
        
        _overlayFactory = overlayFactory;
        _eventBusSubscriber = eventBusSubscriber;
        _observableViewContext = observableViewContext;
        _miniGamesStorage = miniGamesStorage;
        _controllerFactory = controllerFactory;
        
        // Completing the source up front lets wait requests return at once when no popup is
        // running.
        _animationTaskCompletionSource.TrySetResult(true);
    }

    public override bool HasFastInitialization {
        get { return true; }
    }

    protected override void OnInitialize() {
        // The subscription is made at initialization and released only in OnDispose, so it
        // outlives stop and start.
        _stampRewardShownRequestSubscription = _eventBusSubscriber.SubscribeSimpleRequest(
            "BRITEVEX.StampCards",
            "WaitUntilStampsReceivingAnimationShown",
            OnWaitUntilStampsReceivingAnimationShown);
    }

    protected override void OnStart() {
        _miniGamesStorage.OnMiniGameReady += HandleMiniGameReady;
        // A game stored before the subscription existed is picked up by this direct call.
        HandleMiniGameReady();
    }

    /// <summary>
    /// The field is read at request time, so waiters bind to whichever source is current at that
    /// moment.
    /// </summary>
    private async Task OnWaitUntilStampsReceivingAnimationShown(CancellationTokenSource cts) {
        await _animationTaskCompletionSource.Task;
    }

    private async Task ShowRewardPopup(IViewContext viewContext, StampRewardModel stampRewardModel) {
        // The pending source is created before the popup controller starts, so any request during
        // the whole popup waits for it.
        _animationTaskCompletionSource = new TaskCompletionSource<bool>();

        var parameters = new StampCardsMiniGamePopupController.Parameters(stampRewardModel);
        try {
            await this.CreateAndAddController<StampCardsMiniGamePopupController, Monosyne.Unit>(_controllerFactory, _overlayFactory, cf => cf.CreateEx<StampCardsMiniGamePopupController>(parameters), viewContext: viewContext, stopToken: StopToken);
        } finally {
            // Also reached if the popup controller throws, so waiters are released.
            _animationTaskCompletionSource.TrySetResult(true);
        }
    }

    private async void HandleMiniGameReady() {
        if (!_miniGamesStorage.HasGame) {
            return;
        }
        
        Log.Info("Start processing Stamp Card mini game.");
        StampRewardModel stampModel = _miniGamesStorage.GetGame();

        // Only games that are both not playable and from the tutorial are skipped; a playable
        // tutorial game is still shown.
        if (stampModel.IsNotPlayableGame && stampModel.Source == "TUTORIAL")
        {
            Log.Info("Skipping PREVIEW game because of tutorial");
            return;
        }

        await ShowMiniGameReadyPopup(stampModel);
    }

    private async Task ShowMiniGameReadyPopup(StampRewardModel rewardModel) {
        // Liveness is checked after acquiring the lock, because the controller may have stopped
        // while waiting for it.
        using (var lockedContext = await _observableViewContext.ViewContext.Lock(StopToken)) {
            if (IsControllerAlive) {
                await ShowRewardPopup(lockedContext, rewardModel);
            }
        }
    }

    protected override void OnStop()
    {
        // Only the storage handler is removed here; the wait request subscription stays until
        // disposal.
        _miniGamesStorage.OnMiniGameReady -= HandleMiniGameReady;
    }

    protected override void OnDispose() {
        _stampRewardShownRequestSubscription?.Dispose();
    }
}

}
