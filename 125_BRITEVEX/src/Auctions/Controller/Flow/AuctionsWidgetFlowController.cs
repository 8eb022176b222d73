/*
 * Builds and maintains the auctions widget in response to widget-content requests on the Widgets
 * topic. Each request runs a chain that fetches auction info and a time challenge, loads assets,
 * creates the presenter and view, waits for the introduction flow, registers the widget and then
 * attaches an operation controller. The chain steps share one cancellation source. When the info
 * model turns invalid, that source is cancelled and replaced, the controller is removed and the
 * widget is unregistered. Results needed by later steps live in Progress and _presenter, which the
 * predicate methods write.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Ext;
using SF.Common.Utils;
using BRITEVEX.Auctions.API.Exceptions;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Helpers;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View.Loader;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.Auctions.View.Sync;
using BRITEVEX.Auctions.View.Widget;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.API.ModelDeserializers;
using BRITEVEX.TimeChallenges.API.Service;
using BRITEVEX.Widgets.API;
using Unit = Monosyne.Unit;
using BRITEVEX.Auctions.EventStream;

namespace BRITEVEX.Auctions.Controller.Flow
{
    public class AuctionsWidgetFlowController : AuctionsFlowControllerBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IControllerFactory _controllerFactory;
        private IDisposable[] _subscriptions;
        private AuctionsWidgetPresenter _presenter;
        private AuctionsWidgetOperationController _widgetOperationController;
        private IWidgetRegistrator _widgetRegistrator;
        /// <summary>
        /// The same instance is registered in ShowWidget and unregistered in OnInfoModelUpdated.
        /// </summary>
        private readonly AuctionsWidgetModel _widgetModel = new AuctionsWidgetModel();
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public AuctionsWidgetFlowController(IAuctionsService auctionsService,
                                            ITimeChallengesService timeChallengesService,
                                            IAuctionsEventsListener eventsListener,
                                            IControllerRunner controllerRunner,
                                            IAuctionsSyncContextProvider syncContextProvider,
                                            IEventBusSubscriber eventBusSubscriber,
                                            IAuctionsAssetsLoader assetsLoader,
                                            IPresenterFactory presenterFactory,
                                            IControllerFactory controllerFactory)
                : base(auctionsService, timeChallengesService, eventsListener, controllerRunner, syncContextProvider, assetsLoader)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _presenterFactory = presenterFactory;
            _controllerFactory = controllerFactory;
        }

        protected override string FlowName => "widget";

        protected override void OnInitialize()
        {
            // Only requests whose WidgetTypes include Auctions reach OnGetWidgetRequest. A release
            // notice only removes the operation controller and leaves the registration in place.
            _subscriptions = new IDisposable[]
                             {
                                     _eventBusSubscriber.Subscribe<GetWidgetRequest>("Widgets",
                                                                                     "GetWidgetContent",
                                                                                     OnGetWidgetRequest,
                                                                                     p => p.WidgetTypes.Contains(WidgetType.Auctions)),
                                     _eventBusSubscriber.SubscribeSimple("Widgets", "WidgetContentReleased", CleanWidget)
                             };
        }

        private void OnInfoModelUpdated()
        {
            // Only an invalid model triggers this cleanup; updates that keep the model valid leave
            // the widget as it is. _widgetRegistrator is set when this runs, because the handler
            // is attached only after OnGetWidgetRequest stores it.
            if (!AuctionsService.InfoModel.IsValid)
            {
                // A fresh token source lets later widget requests run their chain again.
                _cts.Cancel();
                _cts = new CancellationTokenSource();
                CleanWidget();
                _widgetRegistrator.UnregisterWidget(_widgetModel);
            }
        }

        private void CleanWidget()
        {
            // Nulling the field makes repeated calls from release, invalidation and dispose into
            // no-ops.
            if (_widgetOperationController != null)
            {
                RemoveController(_widgetOperationController);
                _widgetOperationController = null;
            }
        }

        private void OnGetWidgetRequest(GetWidgetRequest request)
        {
            _widgetRegistrator = request.WidgetRegistrator;
            SubscribeForUpdates();
            // Every _cts.Token argument is read when the chain is built, so a chain already
            // running keeps observing the source it started with, even after OnInfoModelUpdated
            // replaces it. Each ThenIf runs its step only when the predicate accepts the previous
            // value, and otherwise passes the fallback on.
            Observable.FromAsync(GetItemInfo)
                      .ThenIf(WasAuctionInfoReceived,
                              GetNewChallengeWithRetry, TimeChallengeInfoModel.Empty,
                              _cts.Token)
                      .ThenIf(IsChallengeDataValid,
                              LoadAssets, false,
                              _cts.Token)
                      .ThenIf(AllRequiredDataReady,
                              CreateWidgetPresenter, default(AuctionsWidgetPresenter),
                              _cts.Token)
                      .ThenIf(WasWidgetCreated,
                              InitializeWidget, false,
                              _cts.Token)
                      .ThenIf(PredicateHelper.IsTrue,
                              WaitIntroFlow, Unit.Nothing,
                              _cts.Token)
                      .ThenIf(_ => WasWidgetCreated(_presenter),
                              ShowWidget, false,
                              _cts.Token)
                      .ThenIf(PredicateHelper.IsTrue,
                              CreateWidgetOperationController, Unit.Nothing,
                              _cts.Token)
                      .Catch(OnException, Unit.Nothing, _cts.Token);
        }

        private void SubscribeForUpdates()
        {
            // Removing the handler before adding it keeps a single handler however many widget
            // requests arrive.
            AuctionsService.InfoModelUpdated -= OnInfoModelUpdated;
            AuctionsService.InfoModelUpdated += OnInfoModelUpdated;
        }

        /// <summary>
        /// GetNewChallenge runs at most twice here. A result that fails WasChallengeDataReceived
        /// triggers RefreshAuctionInfo, and ProcessChallengeInfo then fetches again only if
        /// Progress still fails that check.
        /// </summary>
        private Task<TimeChallengeInfoModel> GetNewChallengeWithRetry()
        {
            return Observable.FromAsync(GetNewChallenge)
                             .ThenIf(challenge => !WasChallengeDataReceived(challenge),
                                     RefreshAuctionInfo, AuctionsService.InfoModel,
                                     _cts.Token)
                             .Then(ProcessChallengeInfo, _cts.Token);
        }

        private Task<TimeChallengeInfoModel> ProcessChallengeInfo(AuctionsInfoModel info)
        {
            // The info argument is ignored; only Progress decides whether another fetch is made.
            if (!WasChallengeDataReceived(Progress))
            {
                return GetNewChallenge();
            }

            return Task.FromResult(Progress);
        }

        private bool IsChallengeDataValid(TimeChallengeInfoModel progress)
        {
            // Progress is stored even when the check fails. For example, an auction that is not
            // ready with an Empty challenge returns false, so assets are not loaded, while a ready
            // auction passes even with an Empty challenge.
            Progress = progress;
            return AuctionsService.InfoModel.IsAuctionReady || progress != TimeChallengeInfoModel.Empty;
        }

        private bool AllRequiredDataReady(bool isAssetsLoaded)
        {
            // Repeats the challenge check on the stored Progress and also requires a non-Empty
            // info model, so the presenter is created only when assets and data are in place.
            return isAssetsLoaded && AuctionsService.InfoModel != AuctionsInfoModel.Empty && IsChallengeDataValid(Progress);
        }

        private Task<AuctionsWidgetPresenter> CreateWidgetPresenter()
        {
            return _presenterFactory.CreateWithViewAsync<AuctionsWidgetPresenter, AuctionsWidgetView>(_cts.Token);
        }

        private bool WasWidgetCreated(AuctionsWidgetPresenter presenter)
        {
            _presenter = presenter;
            // Stores the presenter even when it has no view. The gate before ShowWidget calls this
            // again because WaitIntroFlow yields only a Unit.
            return _presenter?.View != null;
        }

        private Task<bool> InitializeWidget()
        {
            _presenter.WidgetView.Views.Each(v => v.Initialize());
            return Task.FromResult(true);
        }


        private Task<Unit> WaitIntroFlow()
        {
            return SyncContextProvider.Wait(AuctionsSyncType.IntroductionFlow, _cts.Token);
        }

        private Task<bool> ShowWidget()
        {
            _widgetRegistrator.RegisterWidget<AuctionsWidgetModel, AuctionsWidgetView>(_presenter.WidgetView, _widgetModel);

            return Task.FromResult(true);
        }

        private Task<Unit> CreateWidgetOperationController()
        {
            // The controller is built with the presenter and the Progress stored earlier, then
            // given this flow's ViewContext before AddController.
            _widgetOperationController = _controllerFactory.CreateEx<AuctionsWidgetOperationController, Parameters>(new Parameters(_presenter, Progress)).Build();
            _widgetOperationController.SetViewContext(ViewContext);
            AddController(_widgetOperationController);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnStop()
        {
            // Cancels any running chain before the base stop logic.
            _cts.Cancel();
            base.OnStop();
        }

        protected override void OnDispose()
        {
            // Detaches the info handler first, so no update can cancel the token source after it
            // is disposed.
            AuctionsService.InfoModelUpdated -= OnInfoModelUpdated;
            _cts.Dispose();
            CleanWidget();
            _subscriptions.DisposeAll();
            base.OnDispose();
        }
    }
}
