/*
 * Runs the auction recovery flow: it fetches auction info, game info and assets, waits on the
 * InApps sync context, then reopens the auction main screen and handles its result. The flow runs
 * directly on start when IsInLobby is set, or whenever a StartAuctionRecovery request arrives on
 * the internal topic. A started event is published first and a finished event in Finally, and
 * exceptions in the chain go to OnException, which ends it with Unit.Nothing. Intermediate results
 * are kept in fields because each later step receives only the previous step's value.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac.Features.OwnedInstances;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Utils.Task;
using SF.Common;
using SF.Common.Ext;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Auctions.API.Exceptions;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Cache;
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.Controller.Popup;
using BRITEVEX.Auctions.EventStream;
using BRITEVEX.Auctions.Exceptions;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View.Loader;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Sync;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.API.ModelDeserializers;
using BRITEVEX.TimeChallenges.API.Service;
using ICommandFactory = BRITEVEX.AutofacExtensions.Factories.ICommandFactory;
using Unit = Monosyne.Unit;

namespace BRITEVEX.Auctions.Controller.Flow
{
    public class AuctionsMainScreenRecoveryFlowController : AuctionsFlowControllerBase
    {
        private readonly ICommandFactory _commandFactory;
        private readonly IAuctionsCollectedItemCache _collectedItemCache;
        private readonly IEventBusService _eventBusService;
        private AuctionsGameInfoModel _gameInfo;
        private IDisposable _subscription;
        /// <summary>
        /// Set by IsAssetsLoaded; the last gate in StartRecoveryFlow reads this field because
        /// WaitInApps yields only a Unit.
        /// </summary>
        private bool _isAssetsLoaded;

        public AuctionsMainScreenRecoveryFlowController(IAuctionsService auctionsService,
                                                        ITimeChallengesService timeChallengesService,
                                                        IAuctionsEventsListener eventsListener,
                                                        IControllerRunner controllerRunner,
                                                        ICommandFactory commandFactory,
                                                        IAuctionsSyncContextProvider syncContextProvider,
                                                        IAuctionsAssetsLoader assetsLoader,
                                                        IAuctionsCollectedItemCache collectedItemCache,
                                                        IEventBusService eventBusService)
                : base(auctionsService, timeChallengesService, eventsListener, controllerRunner, syncContextProvider, assetsLoader)
        {
            _commandFactory = commandFactory;
            _collectedItemCache = collectedItemCache;
            _eventBusService = eventBusService;
        }


        protected override string FlowName => "recovery";

        /// <summary>
        /// Read in OnStart to run recovery immediately, and in ProcessAuctionResult, where true
        /// skips the next-challenge popup and clears the collected item cache instead.
        /// </summary>
        public bool IsInLobby { get; set; }

        protected override void OnStart()
        {
            _subscription = _eventBusService.SubscribeSimpleRequest("AuctionsInternalTopic", "StartAuctionRecovery", StartRecoveryFlowAsync);
            if (IsInLobby)
            {
                StartRecoveryFlow();
            }
        }

        /// <summary>
        /// Adapts the request handler signature; the token source argument is not used.
        /// </summary>
        private async Task StartRecoveryFlowAsync(CancellationTokenSource cts)
        {
            await StartRecoveryFlow();
        }

        private Task<Unit> StartRecoveryFlow()
        {
            _eventBusService.PublishSimple("AuctionsInternalTopic", "AuctionsRecoveryFlowStarted");
            // Each ThenIf runs its step only when the predicate accepts the previous value,
            // otherwise passing the given fallback on. For example, info that is valid but not
            // auction-ready yields AuctionsGameInfoModel.Empty, which fails the next gate, so
            // assets are not loaded and RunRecovery is skipped.
            return Observable.FromAsync(GetItemInfo)
                             .ThenIf(IsRecoveryAvailable,
                                     GetAuctionGameInfo,
                                     AuctionsGameInfoModel.Empty,
                                     StopToken)
                             .ThenIf(WasAuctionGameInfoReceived,
                                     LoadAssets, false,
                                     StopToken)
                             .ThenIf(IsAssetsLoaded,
                                     WaitInApps,
                                     Unit.Nothing,
                                     StopToken)
                             .ThenIf(_ => _isAssetsLoaded,
                                     RunRecovery,
                                     Unit.Nothing,
                                     StopToken)
                             .Catch(OnException, Unit.Nothing, StopToken)
                             .Finally(FinishFlow);
        }

        private bool IsRecoveryAvailable(AuctionsInfoModel info)
        {
            return info.IsValid && info.IsAuctionReady;
        }

        private Task<AuctionsGameInfoModel> GetAuctionGameInfo()
        {
            return AuctionsService.GetGameInfo();
        }

        private bool WasAuctionGameInfoReceived(AuctionsGameInfoModel gameInfo)
        {
            // Stores the value before the check so ShowAuctionsMainScreen can use it later;
            // success means it differs from AuctionsGameInfoModel.Empty.
            _gameInfo = gameInfo;
            return _gameInfo != AuctionsGameInfoModel.Empty;
        }

        private bool IsAssetsLoaded(bool isAssetsLoaded)
        {
            _isAssetsLoaded = isAssetsLoaded;
            return _isAssetsLoaded;
        }

        private Task<Unit> WaitInApps()
        {
            return SyncContextProvider.Wait(AuctionsSyncType.InApps, StopToken);
        }

        private Task<Unit> RunRecovery()
        {
            // Locks the view context first; if that fails, the main screen is skipped and Unknown
            // flows on through the challenge and result steps. ReleaseFlowContext in Finally runs
            // whatever the outcome.
            return Observable.FromAsync(LockViewContext)
                             .ThenIf(ContextLocked,
                                     ShowAuctionsMainScreen,
                                     AuctionsPopupResult.Unknown,
                                     StopToken)
                             .Then(TryGetNewChallenge, StopToken)
                             .Then(ProcessAuctionResult, StopToken)
                             .Then(OnNextChallengeFlowEnded, StopToken)
                             .Finally(ReleaseFlowContext);
        }

        private Task<AuctionsPopupResult> ShowAuctionsMainScreen()
        {
            return ControllerRunner.Run<AuctionsMainScreenController, AuctionsPopupResult>(this, c => { c.WithData(_gameInfo, AuctionsService.InfoModel); }, null, FlowContext);
        }

        /// <summary>
        /// Expired passes straight through without fetching a challenge. Otherwise, missing auction
        /// info or missing challenge data replaces the screen result with Error, which
        /// ProcessAuctionResult turns into the error popup.
        /// </summary>
        private Task<AuctionsPopupResult> TryGetNewChallenge(AuctionsPopupResult result)
        {
            if (result == AuctionsPopupResult.Expired)
            {
                return Task.FromResult(result);
            }

            if (WasAuctionInfoReceived(AuctionsService.InfoModel))
            {
                return Observable.FromAsync(GetNewChallenge)
                                 .ThenIf(WasChallengeDataReceived, () => Task.FromResult(result), AuctionsPopupResult.Error, StopToken);
            }

            return Task.FromResult(AuctionsPopupResult.Error);
        }

        /// <summary>
        /// There are three outcomes. Error shows the error popup and returns that popup's result.
        /// Outside the lobby, a non-expired result shows the next-challenge popup, stores its
        /// challenge in Progress and returns the original result. In the lobby or on Expired, the
        /// collected item cache is cleared.
        /// </summary>
        private Task<AuctionsPopupResult> ProcessAuctionResult(AuctionsPopupResult result)
        {
            if (result == AuctionsPopupResult.Error)
            {
                return ShowAuctionsError();
            }
            if (!IsInLobby && result != AuctionsPopupResult.Expired)
            {
                return ShowNextChallengePopup()
                        .Then(progress => Progress = progress, StopToken)
                        .Then(_ => Task.FromResult(result), StopToken);
            }
            _collectedItemCache.Clear();
            return Task.FromResult(result);
        }

        private Task<TimeChallengeInfoModel> ShowNextChallengePopup()
        {
            return _commandFactory.Get<AuctionsShowNextChallengeCommand>()
                                  .Execute(this, AuctionsService.InfoModel, Progress, FlowContext);
        }

        private Task<AuctionsPopupResult> ShowAuctionsError()
        {
            return ControllerRunner.Run<AuctionsGenericPopupController, AuctionsPopupResult>(this, c => { c.AsError(); }, null, FlowContext);
        }

        /// <summary>
        /// Runs after ProcessAuctionResult on every branch, including the error popup, and
        /// publishes whatever Progress holds at that point.
        /// </summary>
        private void OnNextChallengeFlowEnded()
        {
            _eventBusService.Publish("AuctionsInternalTopic", "NextChallengeStarted", Progress);
        }

        private void FinishFlow()
        {
            _eventBusService.PublishSimple("AuctionsInternalTopic", "AuctionsRecoveryFlowFinished");
        }

        /// <summary>
        /// Disposes the StartAuctionRecovery subscription taken in OnStart.
        /// </summary>
        protected override void OnStop()
        {
            _subscription.DisposeIfNotNull();
        }
    }
}
