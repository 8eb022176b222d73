/*
 * Shows a quick-buy offer as a panel on the in-slot canvas. OnStart runs a chain of steps: an
 * aspect-ratio check, then offer data, assets and background media, then a canvas request and
 * presenter creation. After each awaited step it checks IsControllerAlive, and on any failure it
 * asks to be removed through SendRemoveViewEvent. Only when every step succeeds are the presenter
 * events hooked, the data and background applied, the view placed, an impression reported and the
 * countdown started from the offer end time. OnStop releases the canvas request and the presenter,
 * whichever of them exist.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Screen;
using SF.Common.View.CanvasPresenter;
using SF.Common.View.CanvasPresenter.Token;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.QuickBuyOffer.Analytics;
using BRITEVEX.QuickBuyOffer.Model;
using BRITEVEX.QuickBuyOffer.View.Presenters;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.QuickBuyOffer.Controller
{
    public class QuickBuyOfferPanelController : QuickBuyOfferViewBaseController
    {
        private readonly XLog.Logger Log = LogManager.Default.GetLogger("QuickBuyOfferPanelController");

        private readonly ICanvasInSlotPresenter _canvasInSlotPresenter;
        private readonly IScreenSettings _screenSettings;
        private readonly IDynamicAssetsService _assetsService;

        private IRequestToShowViewToken _showViewToken;
        private QuickBuyOfferPanelPresenter _panelPresenter;

        public QuickBuyOfferPanelController(PersonalOfferModel personalOfferModel,
                                            IQuickBuyOfferPresenterProvider presenterProvider,
                                            ICanvasInSlotPresenter canvasInSlotPresenter,
                                            IRemoteAssetsHandler assetsHandler,
                                            IScreenSettings screenSettings,
                                            ICommandFactory commandFactory,
                                            IDynamicAssetsService assetsService,
                                            QuickBuyOfferAnalytics quickBuyOfferAnalytics,
                                            QuickBuyOfferDataProvider quickBuyOfferDataProvider) : base(
            personalOfferModel,
            presenterProvider,
            assetsHandler,
            commandFactory,
            quickBuyOfferAnalytics,
            quickBuyOfferDataProvider)
        {
            _canvasInSlotPresenter = canvasInSlotPresenter;
            _screenSettings = screenSettings;
            _assetsService = assetsService;
        }

        protected override async void OnStart()
        {
            // Screens whose ratio is at or below the 4:3 ratio are rejected before any data or
            // asset is loaded.
            if (_screenSettings.AspectRatio.Ratio <= AspectRatio.Aspect4X3.Ratio)
            {
                Log.Info("QuickBuy Offer does not support  aspect ratio 4x3");
                SendRemoveViewEvent();
                return;
            }
            
            // The Empty comparison catches offer data that could not be prepared. The alive check
            // covers the controller stopping during the await.
            _quickBuyOfferViewModel = await PrepareOfferData();
            if (_quickBuyOfferViewModel == QuickBuyOfferViewModel.Empty || !IsControllerAlive)
            {
                Log.Error("QuickBuyOfferModel is empty. Removing offer panel");
                SendRemoveViewEvent();
                return;
            }


            var assetsReady = await PrepareAssets();
            if (!assetsReady || !IsControllerAlive)
            {
                Log.Error("QuickBuyOfferPanelController is not alive or Quick Buy Offer assets are not ready.");
                SendRemoveViewEvent();
                return;
            }

            var backgroundSteam = await _assetsService.GetMediaAssetWithCache(_quickBuyOfferViewModel.ViewModel.AssetId, "background");
            if (!IsControllerAlive)
            {
                Log.Error("QuickBuyOfferPanelController is not alive.");
                SendRemoveViewEvent();
                return;
            }

            // The canvas request is taken before the presenter is awaited. A failure after this
            // point leaves _showViewToken set, and OnStop disposes it.
            _showViewToken = _canvasInSlotPresenter.RequestToShowView(5, GameFeatureString.QuickBuyOffer);
            _panelPresenter = await _presenterProvider.GetPanelPresenter(StopToken);
            if (!IsControllerAlive || _panelPresenter == null)
            {
                Log.Error("QuickBuyOfferPanelController is not alive or Quick Buy Offer panel could not be created.");
                // If the controller stopped during the await, OnStop may already have run without
                // seeing this presenter, so the presenter is disposed here.
                _panelPresenter?.Dispose();
                _panelPresenter = null;
                SendRemoveViewEvent();
                return;
            }

            // Handlers are attached only on this success path. This matches OnStop, which detaches
            // them only when _panelPresenter is non-null.
            _panelPresenter.QuickBuyOfferTimeExpired += OnTimeExpired;
            _panelPresenter.BuyButtonClicked  += OnBuyButtonClicked;
            _panelPresenter.WithData(_quickBuyOfferViewModel.ViewModel, _quickBuyOfferViewModel.PaymentModel.FirstPaymentOption);
            _panelPresenter.WithBackground(backgroundSteam);
            _showViewToken.SetView((ContainerNode)_panelPresenter.View);
            _quickBuyOfferAnalytics.SendImpressionShownEvent(MachineId, _quickBuyOfferViewModel.ViewModel, _personalOfferModel.TriggerTypeId);

            // Starts the presenter's timer from the offer's end time. Expiry comes back through
            // QuickBuyOfferTimeExpired to OnTimeExpired.
            _panelPresenter.Init(_personalOfferModel.EndTime);
        }

        /// <summary>
        /// Each resource is checked on its own because OnStart can stop part way, leaving the token
        /// without a presenter, or neither of them.
        /// </summary>
        protected override void OnStop()
        {
            if (_showViewToken != null)
            {
                _showViewToken.Dispose();
                _showViewToken = null;
            }

            if (_panelPresenter != null)
            {
                _panelPresenter.BuyButtonClicked -= OnBuyButtonClicked;
                _panelPresenter.QuickBuyOfferTimeExpired -= OnTimeExpired;
                _panelPresenter.Dispose();
                _panelPresenter = null;
            }
        }
    }
}
