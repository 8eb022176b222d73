/*
 * Drives the start of the My Daily Treat feature. OnStart fires the claim request right away, adds
 * the asset preload controller and subscribes to ArenaReady and to the WaitUntilCalendarShown
 * request. When the arena is ready, the claim result decides what happens next: skip the feature
 * when the claim is inactive, wait for BackToLobbySuccess first, or run the daily flow at once. A
 * single completion source is set when the feature is skipped or the flow finishes, and that is
 * what releases WaitUntilCalendarShown requests.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.MyDailyTreat.Command;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.Service;
using BRITEVEX.Tutorial.Api.Command;
using XLog;

namespace BRITEVEX.MyDailyTreat.Controller
{
    public class MyDailyTreatRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MyDailyTreatRootController");

        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IMyDailyTreatService _myDailyTreatService;

        private IDisposable _arenaReadySubscription;
        private IDisposable _backToLobbySubscription;
        private IDisposable _calendarShownRequestSubscription;
        /// <summary>
        /// Started in OnStart so the claim runs while the assets preload; OnArenaReady awaits this
        /// same task.
        /// </summary>
        private Task<MyDailyTreatClaimModel> _claimTask;
        /// <summary>
        /// Set once the feature is skipped or the daily flow ends; TrySetResult is used so that
        /// setting it again does not throw.
        /// </summary>
        private readonly TaskCompletionSource<bool> _flowTaskCompletionSource = new TaskCompletionSource<bool>();

        public MyDailyTreatRootController(IEventBusSubscriber eventBusSubscriber, IControllerFactory controllerFactory, 
            IOverlayFactory overlayFactory, ICommandFactory commandFactory, IObservableViewContext observableViewContext,
            IMyDailyTreatService myDailyTreatService)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _commandFactory = commandFactory;
            _observableViewContext = observableViewContext;
            _myDailyTreatService = myDailyTreatService;
        }

        protected override void OnInitialize() { }

        protected override void OnStart()
        {
            _arenaReadySubscription = _eventBusSubscriber.SubscribeSimple("BRITEVEX.Arena", "ArenaReady", OnArenaReady);
            _calendarShownRequestSubscription = _eventBusSubscriber.SubscribeSimpleRequest("BRITEVEX.MyDailyTreat", "WaitUntilCalendarShown", OnWaitUntilCalendarShownRequest);
            _claimTask = _myDailyTreatService.Claim(StopToken);
            var preloader = _controllerFactory.CreateEx<MyDailyTreatAssetPreloadController>().Build();
            AddController(preloader);
        }
        
        private async Task OnWaitUntilCalendarShownRequest(CancellationTokenSource cts)
        {
            // Answers a WaitUntilCalendarShown request only when the completion source is set, so
            // a requester waits until the feature is skipped or its daily flow finishes.
            await _flowTaskCompletionSource.Task;
        }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            _arenaReadySubscription.DisposeIfNotNull();
            _backToLobbySubscription.DisposeIfNotNull();
            _calendarShownRequestSubscription.DisposeIfNotNull();
        }

        private async void OnArenaReady()
        {
            // The subscription is disposed first so that later ArenaReady events do not restart
            // the flow.
            _arenaReadySubscription.DisposeIfNotNull();
            var claimInfo = await _claimTask;
            // An inactive claim ends the feature here: waiters are released and no flow or
            // subscription is set up.
            if (!claimInfo.Active)
            {
                Log.Info(LogCategory.Feature, "There is no active config for My Daily Treat");
                _flowTaskCompletionSource.TrySetResult(true);
                return;
            }
            var hasCompletedTutorial = _commandFactory.Get<IIsTutorialAvailableCommand>().Execute("OnBoarding");
            Log.Info(LogCategory.Feature, $"My Daily Treat works with tutorial state {hasCompletedTutorial}");
            // if tutorial in progress - subscribe for proper flow start
            if (hasCompletedTutorial)
            {
                // When the command returns true, the flow is deferred until the next
                // BackToLobbySuccess; otherwise it starts at once.
                _backToLobbySubscription = _eventBusSubscriber.SubscribeSimple("BRITEVEX.Arena", "BackToLobbySuccess", OnBackToLobbySuccess);
            }
            else
            {
                await StartFlow();
            }
        }

        private async void OnBackToLobbySuccess()
        {
            // The subscription is dropped first so that only one return to the lobby starts the
            // flow.
            _backToLobbySubscription.DisposeIfNotNull();
            await StartFlow();
        }

        private async Task StartFlow()
        {
            Log.Info(LogCategory.Feature, "My Daily Treat flow has beet triggered");
            // Awaits the daily flow controller, running in the observable view context, to
            // completion before releasing WaitUntilCalendarShown waiters.
            await this.CreateAndAddController<MyDailyTreatDailyFlowController, Monosyne.Unit>(_controllerFactory, _overlayFactory, null, null, _observableViewContext.ViewContext);
            _flowTaskCompletionSource.TrySetResult(true);
        }
    }
}
