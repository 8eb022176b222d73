/*
 * Runs the auction main screen popup. After the base pipeline creates the main presenter,
 * TrySetData nests a curtains presenter in the main view and subscribes to Opened, which starts
 * the auction flow. Once the curtains are shown, an accepted offer goes straight to reward
 * collection through AcceptOffer. Otherwise the play and animation-config requests feed the bidder
 * views and the presenter, the curtains are removed and the bidding plays. Rewards are then
 * collected through _finishAuctionTask. The play and animation tasks are cached, so an early
 * prefetch and the later game start share the same requests.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Auctions.Api.Dto;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Api.Model.Animation;
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.Auctions.Controller.Popup
{
    public class AuctionsMainScreenController : AuctionsPopupController<AuctionsMainScreenPresenter, AuctionsMainScreen, IAuctionsMainScreen>
    {
        private readonly IUIFactory        _uiFactory;
        private readonly IControllerRunner _controllerRunner;
        private readonly IAuctionsService  _auctionsService;

        /// <summary>
        /// Set only through WithData, which must run before start because TrySetData and
        /// OnMainScreenOpened read it.
        /// </summary>
        private AuctionsGameInfoModel               _gameInfo;
        private AuctionsCurtainsScreenPresenter     _curtainsScreenPresenter;
        /// <summary>
        /// Cached GetAnimation request; null until first asked for, then reused by every later
        /// caller.
        /// </summary>
        private Task<AuctionsAnimationConfigModel>  _animationTask;
        /// <summary>
        /// Model handed to reward collection: the accepted offer, or the play result assigned in
        /// SetDataToPresenter.
        /// </summary>
        private AuctionsWinModel                     _winModel;
        private AuctionsInfoModel                    _infoModel;
        /// <summary>
        /// Protected so a subclass can preset a finished task; GetAuctionPlayInfo then never calls
        /// PlayAuction.
        /// </summary>
        protected Task<AuctionsGamePlayModel>        _gamePlayTask;
        /// <summary>
        /// Called by reward collection after the bidding; defaults to the service's FinishAuction
        /// and may be replaced by a subclass.
        /// </summary>
        protected Func<Task<AuctionsInfoModel>>      _finishAuctionTask;

        public AuctionsMainScreenController(
            IUIFactory uiFactory,
            IPresenterFactory presenterFactory,
            ICommandFactory commandFactory,
            IRemoteAssetsHandler assetsHandler,
            IControllerRunner controllerRunner,
            IAuctionsService auctionsService)
            : base(presenterFactory, commandFactory, assetsHandler)
        {
            _uiFactory = uiFactory;
            _controllerRunner = controllerRunner;
            _auctionsService = auctionsService;

            _finishAuctionTask = auctionsService.FinishAuction;
        }

        /// <summary>
        /// Asset tag the base requests and waits for before it creates the popup presenter.
        /// </summary>
        protected override string AssetsTag { get { return "auctions_main_screen"; } }

        public void WithData(AuctionsGameInfoModel gameInfo, AuctionsInfoModel infoModel)
        {
            _gameInfo  = gameInfo;
            _infoModel = infoModel; 
        }

        /// <summary>
        /// Runs after the base has created and initialized the main popup; if the curtains
        /// presenter comes back null, the false result makes the base skip customizing and showing.
        /// </summary>
        protected override Task<bool> TrySetData()
        {
            return Observable.FromAsync(CreateCurtainsPresenter)
                             .ThenIf(CurtainsPresenterCreated, ProcessCurtainsScreen, false, StopToken);
        }

        private Task<AuctionsCurtainsScreenPresenter> CreateCurtainsPresenter()
        {
            return PresenterFactory.CreateWithViewAsync<AuctionsCurtainsScreenPresenter, AuctionsCurtainsScreen>(StopToken);
        }

        /// <summary>
        /// Stores the presenter as a side effect so ProcessCurtainsScreen, ShowCurtains and
        /// RemoveCurtains can reach it.
        /// </summary>
        private bool CurtainsPresenterCreated(AuctionsCurtainsScreenPresenter curtainsScreenPresenter)
        {
            _curtainsScreenPresenter = curtainsScreenPresenter;
            return _curtainsScreenPresenter != null;
        }

        private Task<bool> ProcessCurtainsScreen()
        {
            // The curtains view is initialized before it is added to the main view's
            // CurtainsContainer.
            _curtainsScreenPresenter.ViewContainer.Initialize();
            _curtainsScreenPresenter.WithData(_gameInfo, _infoModel);
            Presenter.WithData(_gameInfo, _infoModel);
            Presenter.View.CurtainsContainer.AddChild(_curtainsScreenPresenter.ViewContainer);
            // Opened is the only trigger for the auction flow; without this subscription the
            // screen would open and do nothing.
            Presenter.Opened += OnMainScreenOpened;
            return Task.FromResult(true);
        }

        /// <summary>
        /// Customizes with the presenter alone; SetDataToPresenter runs the same command again once
        /// the play model exists.
        /// </summary>
        protected override Task<bool> CustomizePopup()
        {
            return CommandFactory.Get<AuctionsMainScreenCustomizationCommand>().Execute(Presenter, StopToken);
        }

        /// <summary>
        /// The fetch is started first so server requests run during the curtains animation. The
        /// sound and crowd step is not awaited by the main chain. Without an offer, ThenIf yields
        /// Proceed, which ProcessOfferResult treats as starting the game.
        /// </summary>
        private void OnMainScreenOpened()
        {
            TryFetchAuctionData();
            _curtainsScreenPresenter.PlayCurtainsSound().Then(() => Presenter.EnableCrowd(), StopToken);
            Observable.FromAsync(ShowCurtains)
                      .ThenIf(_ => _gameInfo.HasOffer,
                              ShowCashOrSmashOffer, AuctionsPopupResult.Proceed, StopToken)
                     .Then(ProcessOfferResult, StopToken)
                     .Then(Complete, StopToken);
        }

        /// <summary>
        /// Prefetches only when there is no offer, since an accepted offer never needs play data;
        /// the cached tasks are reused by StartAuctionGame.
        /// </summary>
        private void TryFetchAuctionData()
        {
            if (!_gameInfo.HasOffer)
            {
                GetAuctionPlayInfo();
                GetAnimationConfig();
            }
        }

        private Task<Monosyne.Unit> ShowCurtains()
        {
            return _curtainsScreenPresenter.ShowCurtains(StopToken)
                                           .ThenAsync(_curtainsScreenPresenter.AnnounceAuction, StopToken);
        }

        private Task<AuctionsPopupResult> ShowCashOrSmashOffer()
        {
            return _controllerRunner.Run<AuctionsCashOrSmashOfferController, AuctionsPopupResult>(
                        this, c => c.WithData(_gameInfo.Offer));
        }

        /// <summary>
        /// Accept collects the offer rewards, Error is passed straight through, and any other
        /// result, such as Proceed or a declined offer, starts the bidding game.
        /// </summary>
        private Task<AuctionsPopupResult> ProcessOfferResult(AuctionsPopupResult offerResult)
        {
            if (offerResult == AuctionsPopupResult.Accept)
                return CompleteAuctionFromOffer();

            if (offerResult == AuctionsPopupResult.Error)
                return Task.FromResult(offerResult);
                                       
            return StartAuctionGame();
        }

        private Task<AuctionsPopupResult> CompleteAuctionFromOffer()
        {
            _winModel = _gameInfo.Offer;
            return ProcessCollectRewards(_auctionsService.AcceptOffer);
        }

        /// <summary>
        /// The animation request is started before the play request is awaited, so both are in
        /// flight together. After play resolves, the same cached animation task is awaited. If
        /// either model is Empty, the result is Error and no screen data is processed.
        /// </summary>
        private Task<AuctionsPopupResult> StartAuctionGame()
        {
            GetAnimationConfig();
            return Observable.FromAsync(GetAuctionPlayInfo)
                             .Then(m => GetAnimationConfig(), StopToken)
                             .ThenIf(MainScreenDataReady, ProcessMainScreenData, AuctionsPopupResult.Error, StopToken);
        }

        private Task<AuctionsAnimationConfigModel> GetAnimationConfig()
        {
            // Lazily starts and caches the request; a second call returns the same task rather
            // than calling the service again.
            return _animationTask ?? (_animationTask = _auctionsService.GetAnimation(_gameInfo.FlowId));
        }

        private Task<AuctionsGamePlayModel> GetAuctionPlayInfo()
        {
            return _gamePlayTask ?? (_gamePlayTask = _auctionsService.PlayAuction());
        }

        /// <summary>
        /// Reading _gamePlayTask.Result does not block, because the chain awaited
        /// GetAuctionPlayInfo before reaching this check.
        /// </summary>
        private bool MainScreenDataReady(AuctionsAnimationConfigModel animation)
        {
            return animation != AuctionsAnimationConfigModel.Empty && _gamePlayTask.Result != AuctionsGamePlayModel.Empty;
        }

        /// <summary>
        /// Order matters: bidder views must exist before the presenter gets data, the screen is
        /// shown before the bidding plays, and rewards are collected last.
        /// </summary>
        private Task<AuctionsPopupResult> ProcessMainScreenData()
        {
            return CreateBidders(_animationTask.Result)
                .Then(SetDataToPresenter, StopToken)
                .Then(ShowMainScreen, StopToken)
                .Then(WaitBiddingAnimation, StopToken)
                .Then(_ => ProcessCollectRewards(_finishAuctionTask), StopToken);
        }

        private Task<AuctionsBidderView[]> CreateBidders(AuctionsAnimationConfigModel a)
        {
            var tasks = new System.Collections.Generic.List<Task<AuctionsBidderView>>();

            // One view per bidder, all created concurrently and awaited together.
            while (tasks.Count < _gamePlayTask.Result.BiddersAmount)
            {
                // The resource index cycles: bidders 1 to 10 get indices 1 to 10, and the 11th
                // gets 0.
                var i = (tasks.Count + 1) % 11;
                tasks.Add(_uiFactory.CreateAsync<AuctionsBidderView, MultiSceneResourceAttribute>(true, i, StopToken));
            }

            return Task.WhenAll(tasks.ToArray());
        }

        private void SetDataToPresenter(AuctionsBidderView[] bidders)
        {
            var animationPlay = _gamePlayTask.Result;
            // Sets the win model from the play result so the later reward collection uses it
            // rather than an offer.
            _winModel = animationPlay;

            Presenter.WithData(animationPlay, _animationTask.Result, bidders);
            CommandFactory.Get<AuctionsMainScreenCustomizationCommand>().Execute(Presenter, animationPlay, StopToken);
        }

        private Task<Monosyne.Unit> ShowMainScreen()
        {
            // Hiding is not awaited; the main screen shows at once and the curtains are removed
            // only after they finish hiding.
            _curtainsScreenPresenter.HideCurtains().Then(RemoveCurtains, StopToken);
            return Presenter.ShowMainScreen();
        }

        private void RemoveCurtains()
        {
            // Disposes the curtains view and clears the field, so OnDispose finds nothing left to
            // dispose.
            Presenter.View.CurtainsContainer.RemoveChild(_curtainsScreenPresenter.ViewContainer, ComponentRemoveMode.UnparentAndDispose);
            _curtainsScreenPresenter = null;
        }

        private Task<Monosyne.Unit> WaitBiddingAnimation()
        {
            return Presenter.ShowBidding(StopToken);
        }

        /// <summary>
        /// collectTask is passed uninvoked; the command decides when to call AcceptOffer or the
        /// finish delegate.
        /// </summary>
        private Task<AuctionsPopupResult> ProcessCollectRewards(Func<Task<AuctionsInfoModel>> collectTask)
        {
            return CommandFactory.Get<AuctionsCollectRewardsCommand>().Execute(this, _winModel, _infoModel, collectTask);
        }

        protected override void OnDispose()
        {
            // Unsubscribes before the base disposes the presenter; Presenter is null if creation
            // failed.
            if (Presenter != null)
                Presenter.Opened -= OnMainScreenOpened;

            base.OnDispose();
            // Disposes the curtains view only if it was never removed, for example when disposal
            // happens before the bidding screen is shown.
            _curtainsScreenPresenter.DisposeIfNotNull(s => s.ViewContainer);
        }
    }
}
