/*
 * Shared base for stamp card controllers that fetch the player's active stamp card, load remote
 * assets, build a card view of the subclass's view type, wrap it in a presenter and show the
 * card's stamp indication. The sealed start hook runs one async sequence: event subscriptions,
 * card refresh, presenter creation, then a recovery command when the card has a game id. Each step
 * awaits, so the sequence checks IsControllerAlive after every await and stops early once the
 * controller is gone. Subclasses react through OnCardViewPresenterCreated and can launch the free
 * stamps tutorial, whose result replaces the stored card and re-applies the indication.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Command;
using BRITEVEX.StampCards.Controller.PaymentPageFacelift;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.Services;
using BRITEVEX.StampCards.View;
using BRITEVEX.StampCards.View.Presenter;
using BRITEVEX.StampCards.View.Presenter.Interfaces;
using EventBus;

namespace BRITEVEX.StampCards.Controller
{
    public abstract class StampCardsControllerBase<TViewType> : UIControllerBase
        where TViewType : UIControlV3, IStampCardView
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IStampCardsService _stampCardsService;
        
        /// <summary>
        /// Cancels only the tutorial child controller, separately from StopToken, so
        /// CancelFreeStampsTutorial can stop the tutorial while this controller keeps running;
        /// disposed in OnDispose.
        /// </summary>
        private readonly CancellationTokenSource _freeStampsTutorialCts;

        /// <summary>
        /// Subclasses add their subscriptions here from CreateEventBusSubscriptions, and OnStop
        /// disposes every entry.
        /// </summary>
        protected List<IDisposable> EventBusSubscriptions = new List<IDisposable>();
        protected readonly ICommandFactory CommandFactory;
        protected readonly IControllerFactory ControllerFactory;
        protected readonly IPresenterFactory PresenterFactory;
        protected readonly IEventBusSubscriber EventBusSubscriber;
        protected readonly IFeatureProvider FeatureProvider;
        protected readonly XLog.Logger Log;

        /// <summary>
        /// Replaced on each RefreshStampCard and again when the tutorial reports an updated card;
        /// null when the service returns no active card.
        /// </summary>
        protected StampCardModel StampCard;
        protected TViewType CardView;
        protected IStampCardPaymentPageView CardViewPresenter;

        protected StampCardsControllerBase(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ICommandFactory commandFactory,
            IControllerFactory controllerFactory,
            IRemoteAssetsHandler remoteAssetsHandler,
            IPresenterFactory presenterFactory,
            IStampCardsService stampCardsService,
            IEventBusSubscriber eventBusSubscriber, 
            IFeatureProvider featureProvider,
            string loggerType) : base(uiFactory, overlayFactory)
        {
            _overlayFactory = overlayFactory;
            CommandFactory = commandFactory;
            ControllerFactory = controllerFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            PresenterFactory = presenterFactory;
            _stampCardsService = stampCardsService;
            EventBusSubscriber = eventBusSubscriber;
            FeatureProvider = featureProvider;
            Log = XLog.LogManager.Default.GetLogger(loggerType);

            _freeStampsTutorialCts = new CancellationTokenSource();
        }

        protected override void OnInitialize(){}

        /// <summary>
        /// Sealed so subclasses extend startup by overriding OnStartAsync; the async void wrapper
        /// lets the synchronous lifecycle hook start the awaited sequence.
        /// </summary>
        protected sealed override async void OnStart()
        {
            await OnStartAsync();
        }

        protected override void OnStop()
        {
            EventBusSubscriptions.DisposeAll();
        }

        protected override void OnDispose()
        {
            _freeStampsTutorialCts.DisposeIfNotNull();
            CardView.DisposeIfNotNull();
        }

        protected abstract Task OnCardViewPresenterCreated();

        protected virtual async Task OnStartAsync()
        {
            CreateEventBusSubscriptions();
            
            await RefreshStampCard();

            // A null card ends startup before any assets load, and the alive check covers a stop
            // that happened while the service call was pending.
            if (StampCard == null || !IsControllerAlive)
            {
                return;
            }

            await LoadAndUpdateCardViewPresenter();

            if (!IsControllerAlive)
            {
                return;
            }
            
            // Recovery is prepared only for cards with a non-empty GameId; a null or empty id
            // skips the command entirely.
            if (!string.IsNullOrEmpty(StampCard.GameId))
            {
                Log.Info($"Start processing restoring for gameId:{StampCard.GameId}");
                await CommandFactory.Get<IStampCardPrepareRecoveryCommand>().Execute(StampCard.GameId);
            }
        }

        protected virtual void CreateEventBusSubscriptions()
        {
        }
        
        /// <summary>
        /// Passes StopToken so the fetch is tied to this controller's lifetime.
        /// </summary>
        protected async Task RefreshStampCard()
        {
            StampCard = await _stampCardsService.GetActiveStampCard(ViewContext, StopToken);
        }

        protected async Task LoadAndUpdateCardViewPresenter()
        {
            CardViewPresenter = await CreateCardViewPresenter();

            // The subclass hook runs only with a presenter in hand, so overrides can rely on
            // CardViewPresenter and CardView being set.
            if (CardViewPresenter != null && IsControllerAlive)
            {
                await OnCardViewPresenterCreated();
            }
        }

        /// <summary>
        /// Returns null on each failure path (assets not loaded, controller stopped, no view,
        /// indication not set up), and the caller treats null as having no presenter.
        /// </summary>
        private async Task<IStampCardPaymentPageView> CreateCardViewPresenter()
        {
            // Waits for the indication asset bundle up to the handler's default timeout; a false
            // result ends creation before any view is built.
            var resourcesLoaded = await _remoteAssetsHandler.RequestAndWait(
                "stamp_card_indication",
                StopToken,
                _remoteAssetsHandler.DefaultDownloadTimeout);

            if (!resourcesLoaded || !IsControllerAlive)
            {
                Log.Error("Can't load resources for stamp card payment page view");
                return null;
            }
            
            CardView = await CreateCardView();

            // If the controller stopped while the view was being created, the new view is disposed
            // here, since it will not be shown.
            if (!IsControllerAlive)
            {
                CardView.DisposeIfNotNull();
                return null;
            }

            if (CardView == null)
            {
                Log.Error("Can't create stamp card payment page view");
                return null;
            }
            
            // The filler places stamps into the view's StampContainer and is handed to the
            // presenter together with the view.
            var dynamicStampFiller = new StampCardDynamicStampFiller(UIFactory, CardView.StampContainer);

            var presenter = PresenterFactory.CreateWithParam<StampCardViewPresenter, IStampCardView, IStampCardsFiller>(
                CardView, dynamicStampFiller);

            // Applies the current card to the new presenter; with StampCard null this returns
            // false and the view is disposed.
            var indicationSet = SetupIndication(presenter, StampCard);

            if (!indicationSet)
            {
                Log.Error("Can't setup stamp card payment page view indication");
                CardView.Dispose();

                return null;
            }

            return presenter;
        }

        protected virtual Task<TViewType> CreateCardView()
        {
            return UIFactory.CreateAndInitializeAsync<TViewType>(StopToken);
        }

        /// <summary>
        /// Runs the tutorial as a child controller cancelled by the tutorial token rather than
        /// StopToken, and wires its OnTutorialShown back to OnFreeStampsTutorialShown so this
        /// controller picks up the updated card.
        /// </summary>
        protected Task<OperationResult<bool>> TryShowFreeStampsTutorial(PaymentPageType paymentPageType = PaymentPageType.MainPaymentPage)
        {
            var parameters = new StampCardsFreeStampsTutorialControllerParameters(StampCard, paymentPageType);
            return ControllerExtensions.CreateAndAddController<StampCardsFreeStampsTutorialController, StampCardsFreeStampsTutorialControllerParameters, bool>(this, 
                ControllerFactory,
                _overlayFactory,
                parameters,
                controller => { controller.OnTutorialShown = OnFreeStampsTutorialShown; },
                null,
                ViewContext, 
                _freeStampsTutorialCts.Token);
        }

        /// <summary>
        /// Takes the refreshed card from the tutorial and re-applies the indication to the existing
        /// presenter; the boolean result is not used here.
        /// </summary>
        protected void OnFreeStampsTutorialShown(StampCardModel stampCard)
        {
            StampCard = stampCard;

            SetupIndication(CardViewPresenter, StampCard);
        }

        /// <summary>
        /// Returns false when either argument is null; otherwise the StampCardMiniGame feature flag
        /// picks the mini-game indication over the regular one, and the presenter's own result is
        /// returned.
        /// </summary>
        protected bool SetupIndication(IStampCardPaymentPageView presenter, StampCardModel cardModel)
        {
            if (presenter != null && cardModel != null)
            {
                if (FeatureProvider.IsFeatureIdEnabled(GameFeatureString.StampCardMiniGame))
                {
                    return presenter.SetupMiniGameIndication(cardModel);
                }

                return presenter.SetupIndication(cardModel);
            }

            return false;
        }

        protected void CancelFreeStampsTutorial()
        {
            _freeStampsTutorialCts.Cancel();
        }
    }
}
