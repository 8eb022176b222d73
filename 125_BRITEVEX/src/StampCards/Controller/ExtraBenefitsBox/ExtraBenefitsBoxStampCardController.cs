/*
 * Shows stamp card progress inside a container node that comes with the progress event data, built
 * on the shared stamp card controller base. After the base start it publishes an
 * ExtraBenefitsBoxStampsShown event. It also adds a subscription that cancels the free-stamps
 * tutorial once a personal offer purchase starts, and it picks the card view variant from the
 * payment page type. Once the card view presenter exists, it attaches the view, plays the stamp
 * panel, offers the free-stamps tutorial only on the regular bonus page, and ends with either the
 * last-stamp animation or hiding the panel.
 */
using System;
using System.Threading.Tasks;
using Autofac.Features.Indexed;
using EventBus;
using EventBus.Extensions;
using Monosyne.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Api.Events;
using BRITEVEX.StampCards.Contracts;
using BRITEVEX.StampCards.Services;
using BRITEVEX.StampCards.View;
using BRITEVEX.StampCards.View.Presenter;
using BRITEVEX.StampCards.View.Presenter.Interfaces;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.StampCards.Controller.ExtraBenefitsBox
{
    public class ExtraBenefitsBoxStampCardController<TViewType> : StampCardsControllerBase<TViewType> where TViewType : UIControlV3, IStampCardView, IStampCardProgressView
    {
        private readonly ExtraBenefitsBoxStampCardProgressEventData _stampCardProgressEventData;

        private readonly IEventBusPublisher _eventBusPublisher;

        public ExtraBenefitsBoxStampCardController(
            ExtraBenefitsBoxStampCardProgressEventData stampCardProgressEventData,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ICommandFactory commandFactory,
            IControllerFactory controllerFactory,
            IRemoteAssetsHandler remoteAssetsHandler,
            IPresenterFactory presenterFactory,
            IStampCardsService stampCardsService,
            IEventBusSubscriber eventBusSubscriber,
            IFeatureProvider featureProvider,
            IEventBusPublisher eventBusPublisher)
            : base(uiFactory,
                overlayFactory,
                commandFactory,
                controllerFactory,
                remoteAssetsHandler,
                presenterFactory,
                stampCardsService,
                eventBusSubscriber,
                featureProvider,
                "ExtraBenefitsBoxStampCardController")
        {
            _stampCardProgressEventData = stampCardProgressEventData;
            _eventBusPublisher = eventBusPublisher;
        }
        protected override async Task OnStartAsync()
        {
            await base.OnStartAsync();
            // This is published only after the base start completes, and the enum is cast to int
            // because the DTO field is an int.
            _eventBusPublisher.SerializeAndPublish("BRITEVEX.StampCards", "ExtraBenefitsBoxStampsShown", new ExtraBenefitsBoxStampsShownDto
            {
                PaymentPageType = (int)_stampCardProgressEventData.PaymentPageType
            });
        }
        protected override void CreateEventBusSubscriptions()
        {
            base.CreateEventBusSubscriptions();
            // The new subscription goes into the base's subscription list after the base
            // subscriptions are created, so both sets share that list.
            EventBusSubscriptions.Add(EventBusSubscriber.SubscribeSimple(
                "Payments",
                "PersonalOfferPurchaseStarted",
                OnPurchaseStarted));
        }

        private void OnPurchaseStarted()
        {
            CancelFreeStampsTutorial();
        }

        protected override Task<TViewType> CreateCardView()
        {
            var viewType = GetCardViewType();
            return UIFactory.CreateAsync<TViewType, MultiSceneResourceAttribute>(true, viewType, StopToken);
        }

        /// <summary>
        /// Every page type other than RegularBonus maps to the ExtraBenefitsBox view; only
        /// RegularBonus gives the RegularBonus view.
        /// </summary>
        private StampCardsProgressViewType GetCardViewType()
        {
            if (PaymentPageType.RegularBonus != _stampCardProgressEventData.PaymentPageType)
            {
                return StampCardsProgressViewType.ExtraBenefitsBox;
            }

            return StampCardsProgressViewType.RegularBonus;
        }

        protected override async Task OnCardViewPresenterCreated()
        {
            // If the host container was disposed before the presenter was ready, the new view is
            // never attached. It is disposed instead, and nothing else runs.
            if (_stampCardProgressEventData.ContainerNode.IsDisposed)
            {
                CardView.Dispose();
                return;
            }

            _stampCardProgressEventData.ContainerNode.AddChild(CardView.Content);
            // The card view serves as the progress view, and the card view presenter serves as the
            // payment page view for the progress presenter.
            var progressPresenter = PresenterFactory.CreateWithParam<StampCardProgressPresenter, IStampCardProgressView, IStampCardPaymentPageView>(CardView, CardViewPresenter);


            if (CardViewPresenter.IsLastStamp)
            {
                await progressPresenter.ShowLastStampPanel();
            }
            else
            {
                await progressPresenter.ShowStampPanel();
            }

            // The controller can stop during any await, so liveness is checked before the code
            // touches the views again.
            if (!IsControllerAlive)
            {
                return;
            }
            // Only the regular bonus page offers the free-stamps tutorial, and liveness is checked
            // again after it.
            if (PaymentPageType.RegularBonus == _stampCardProgressEventData.PaymentPageType)
            {
                await TryShowFreeStampsTutorial(_stampCardProgressEventData.PaymentPageType);
                
                if (!IsControllerAlive)
                {
                    return;
                }
            }

            // IsLastStamp is read again here rather than cached, so it reflects the presenter
            // after the earlier awaits. Only the last-stamp path passes StopToken.
            if (CardViewPresenter.IsLastStamp)
            {
                await progressPresenter.ShowLastStampAnimation(StopToken);
            }
            else
            {
                await progressPresenter.HideStampPanel();
            }
        }
    }
}
