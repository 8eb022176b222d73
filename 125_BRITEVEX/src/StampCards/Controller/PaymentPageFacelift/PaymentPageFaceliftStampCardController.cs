/*
 * Places a stamp card view inside the payment page popup and drives its animations and info
 * popups. When the card presenter is created, it starts an intro animation if a bonus is predicted
 * and the mini-game feature is on, hooks the presenter's tooltip and timer events, and adds the
 * view to the popup. ShowStampAnimation runs the free-stamps tutorial, waits for the intro, and
 * highlights the last stamp. It only proceeds once the presenter exists and the
 * ShowPaymentPageFaceliftStampAnimations event has arrived, so it is called from both places.
 * Purchase events cancel the tutorial, and card expiry reloads the presenter.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.FeatureInfoVideo.Controller;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.FeatureInfo.Command;
using BRITEVEX.StampCards.Services;
using BRITEVEX.StampCards.Settings.PaymentPageFacelift;
using BRITEVEX.StampCards.View;
using BRITEVEX.StampCards.View.Presenter;
using BRITEVEX.StampCards.View.Presenter.Interfaces;


namespace BRITEVEX.StampCards.Controller.PaymentPageFacelift
{
    public class PaymentPageFaceliftStampCardController<TViewType> : StampCardsControllerBase<TViewType> where TViewType : UIControlV3, IStampCardView
    {
        private readonly IPaymentPageStampCards _paymentPagePopup;
        private readonly PaymentPageFaceliftStampCardsSettings _settings;

        /// <summary>
        /// Set only by the ShowPaymentPageFaceliftStampAnimations event and never cleared here;
        /// until it is true, ShowStampAnimation returns without doing anything.
        /// </summary>
        private bool _isContainerShown = false;
        /// <summary>
        /// Holds either the intro animation started in OnCardViewPresenterCreated or an already
        /// completed task when no intro plays, so ShowStampAnimation can always await it before
        /// highlighting.
        /// </summary>
        private Task _showAnimTask;

        public PaymentPageFaceliftStampCardController(
            IPaymentPageStampCards paymentPagePopup,
            IUIFactory uiFactory, IOverlayFactory overlayFactory, ICommandFactory commandFactory, IControllerFactory controllerFactory,
            PaymentPageFaceliftStampCardsSettings settings,
            IRemoteAssetsHandler remoteAssetsHandler,
            IPresenterFactory presenterFactory,
            IStampCardsService stampCardsService,
            IFeatureProvider featureProvider,
            IEventBusSubscriber eventBusSubscriber)
            : base(uiFactory, overlayFactory, commandFactory, controllerFactory, remoteAssetsHandler, presenterFactory, stampCardsService, eventBusSubscriber, featureProvider, "PaymentPageFaceliftStampCardController")
        {
            _paymentPagePopup = paymentPagePopup;
            _settings = settings;
        }

        protected override void OnDispose()
        {
            // The presenter handlers are removed before base disposal, so the presenter stops
            // calling ShowFeatureInfoPopup and OnCardExpired on this controller.
            ClearCardViewPresenterSubscriptions();
            base.OnDispose();
        }

        private void ClearCardViewPresenterSubscriptions()
        {
            // The presenter is null if the controller is disposed before a card presenter was ever
            // created.
            if (CardViewPresenter != null)
            {
                CardViewPresenter.OnShowInfoTooltip -= ShowFeatureInfoPopup;
                CardViewPresenter.OnTimerExpired -= OnCardExpired;
            }
        }

        protected override void CreateEventBusSubscriptions()
        {
            base.CreateEventBusSubscriptions();

            // The casts pick the typed Subscribe overloads. Both purchase events end in
            // CancelFreeStampsTutorial, so a purchase from either the payment page or the store
            // stops the tutorial.
            EventBusSubscriptions.Add(EventBusSubscriber.Subscribe("Payments", "PaymentPagePurchaseStarted", (Action<PaymentPageTemplateCardModel>) OnPurchaseStarted));
            EventBusSubscriptions.Add(EventBusSubscriber.Subscribe("Payments", "SlotoStorePurchaseStarted", (Action<SkuId[]>) OnSlotoStorePurchaseStarted));
            
            EventBusSubscriptions.Add(EventBusSubscriber.SubscribeSimple("BRITEVEX.StampCards", "ShowPaymentPageFaceliftStampAnimations", OnShowStampsAnimations));
        }

        private void OnPurchaseStarted(PaymentPageTemplateCardModel card)
        {
            OnPurchaseStartedInternal();
        }
        
        private void OnSlotoStorePurchaseStarted(SkuId[] skuIds)
        {
            OnPurchaseStartedInternal();
        }

        private void OnPurchaseStartedInternal()
        {
            CancelFreeStampsTutorial();
        }

        private async void OnShowStampsAnimations()
        {
            // The flag is set before awaiting, so a presenter created later still finds it true
            // and runs the animation itself.
            _isContainerShown = true;
            await ShowStampAnimation();
        }

        protected override Task OnCardViewPresenterCreated()
        {
            // Values at or below 1E-05 count as no bonus. For example, a predicted amount of 0.5
            // with the mini-game enabled plays the intro, while 0 uses a completed task.
            if (StampCard.PredictedBonusAmount > 1E-05f && FeatureProvider.IsFeatureIdEnabled(GameFeatureString.StampCardMiniGame))
            {
                _showAnimTask = CardViewPresenter.ShowPaymentPageIntro(StopToken);
            }
            else
            {
                _showAnimTask = Task.CompletedTask;
            }

            CardViewPresenter.OnShowInfoTooltip += ShowFeatureInfoPopup;
            CardViewPresenter.OnTimerExpired += OnCardExpired;

            // The view is added to the popup before the animation sequence starts, so the tutorial
            // and highlight act on visible content.
            _paymentPagePopup.AddStampCard(CardViewPresenter.Content);
            // If the animation event has not arrived yet, this returns at once, and the later
            // event starts the sequence instead.
            return ShowStampAnimation();
        }

        private async Task ShowStampAnimation()
        {
            // If the event arrives before the presenter exists, the call returns here, and
            // OnCardViewPresenterCreated repeats it once the presenter is ready.
            if (CardViewPresenter == null || !_isContainerShown)
                return;

            // Unknown is always passed as the page type for the tutorial check.
            var paymentPageType = PaymentPageType.Unknown;
            
            await TryShowFreeStampsTutorial(paymentPageType);

            // The controller can stop during either await, so liveness is checked again before
            // touching the presenter.
            if (!IsControllerAlive)
            {
                return;
            }

            await _showAnimTask;

            if (!IsControllerAlive)
            {
                return;
            }
            
            if (CardViewPresenter.IsLastStamp)
            {
                CardViewPresenter.HighlightLastStamp();
            }
        }

        private async void ShowFeatureInfoPopup()
        {
            // The checks run in priority order: mini-game preview first, then the golden-stamp
            // info command, and the feature video with the settings URL only when neither feature
            // is on.
            if (FeatureProvider.IsFeatureIdEnabled((GameFeatureString.StampCardMiniGame)))
            {
                await CommandFactory.Get<IStampMiniGameOpenPreviewCommand>().Execute(ViewContext, StopToken, this, StampCard);
            }
            else if (FeatureProvider.IsFeatureIdEnabled((GameFeatureString.StampCardGoldenStampIndication)))
            {
                await CommandFactory.Get<IStampCardsShowFeatureInfoCommand>().Execute(ViewContext, StopToken);
            }
            else
            {
                await this.CreateAndAddController<FeatureInfoVideoController, Monosyne.Unit>(ControllerFactory, null, (c => c.VideoUrl = _settings.VideoTutorialUrl));
            }
        }
        
        private async void OnCardExpired()
        {
            // The card is refreshed first; a null StampCard afterwards means there is no card to
            // reload.
            await RefreshStampCard();

            if (StampCard != null && IsControllerAlive)
            {
                // Handlers are detached from the outgoing presenter before a new one is loaded, so
                // the old presenter cannot fire them alongside the new one.
                ClearCardViewPresenterSubscriptions();

                await LoadAndUpdateCardViewPresenter();
            }
        }
    }
}
