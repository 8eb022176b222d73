/*
 * Places the dashes bar purchase panel into a holder and starts the purchase popup in two cases:
 * when the panel is clicked, or when the bar's ShowMaxOffer message arrives while the bar is not
 * yet purchased. After a successful purchase it refreshes the service data and publishes a
 * tab-change message pointing at the reward scroll. Model updates and the bus subscription are
 * attached in OnInitialize and released in OnDispose. The view wiring added in SetViewData is
 * undone in OnStop.
 */
using System;
using Autofac;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using EventBus;
using EventBus.Extensions;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Service;
using BRITEVEX.Dashes.Bar.View.PurchasePanel;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarPurchasePanelController :
        DashesViewControllerBase<
            DashesBarPurchasePanelPresenter,
            DashesBarPurchasePanelView,
            IDashesBarPurchasePanelView>
    {
        public readonly struct Parameters
        {
            public readonly IDashesBarPurchasePanelHolder Holder;
            public readonly DashPointsStateModel DashesBarModel;
            public Parameters(IDashesBarPurchasePanelHolder holder, DashPointsStateModel dashesBarModel)
            {
                this.Holder = holder;
                this.DashesBarModel = dashesBarModel;
            }
        }

        private readonly SF.Common.View.IOverlayFactory _overlayFactory;
        private readonly IControllerRunner _controllerRunner;
        private readonly IEventBusService _eventBusService;
        private readonly IDashPointsService _service;
        private readonly IDashesBarPurchasePanelHolder _holder;
        private IDisposable _subscription;
        /// <summary>
        /// Replaced on every model update, so OnOpenMaxRequest tests the current purchase state.
        /// </summary>
        private DashPointsStateModel _dashesBarModel;

        public DashesBarPurchasePanelController(Parameters parameters,
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            SF.Common.View.IOverlayFactory overlayFactory,
            IControllerRunner controllerRunner,
            IEventBusService eventBusPublisher,
            IDashPointsService service)
            : base(presenterFactory, assetsHandler)
        {
            _overlayFactory = overlayFactory;
            _controllerRunner = controllerRunner;
            _eventBusService = eventBusPublisher;
            _service = service;
            _holder = parameters.Holder;
            _dashesBarModel = parameters.DashesBarModel;
        }

        protected override void SetViewData()
        {
            // The click handler is wired and the view added to the holder before the base call.
            Presenter.SetData(_dashesBarModel);
            Presenter.PurchaseClicked += OnPurchaseClicked;
            _holder.AddPurchasePanelView(Presenter.ViewContainer);

            base.SetViewData();
        }

        private async void OnPurchaseClicked()
        {
            // The overlay and the child view context stay alive until the popup's result has been
            // processed; both are disposed when the block exits.
            using (_overlayFactory.Show(ViewContext))
            using (IViewContext context = ViewContext.CreateChild())
            {
                var result = await _controllerRunner.Run<DashesBarPurchasePopupController, DashesPopupResult>(this,
                    viewContext: context);

                // IsControllerAlive is checked because the controller may have been stopped while
                // the popup was open. The refresh finishes before the tab-change message goes out.
                if (result == DashesPopupResult.Success && IsControllerAlive)
                {
                    await _service.RefreshDashesBarData(string.Empty);
                    _eventBusService.Publish(Common.Constants.SubFeatureContextName, 
                        Common.Constants.DashesChangeTabMessage, 
                        Common.Constants.RewardScrollTabType);
                }
            }
        }

        protected override void OnInitialize()
        {
            // Subscribed here rather than in OnStart, so the model stays current and the
            // ShowMaxOffer request is heard for the whole controller lifetime up to OnDispose.
            _service.DashesBarModelUpdated += OnModelUpdated;
            _subscription = _eventBusService.SubscribeSimple(Bar.Constants.SubFeatureContextName,
                Bar.Constants.ShowMaxOfferMessage, OnOpenMaxRequest);
            base.OnInitialize();
        }


        protected override void OnStop()
        {
            if (Presenter != null)
            {
                Presenter.PurchaseClicked -= OnPurchaseClicked;
                // View cleanup runs only when a presenter exists, matching the wiring done in
                // SetViewData.
                _holder.RemovePurchasePanelView();
                Presenter.ViewContainer.DisposeIfNotNull();
            }
        }

        protected override void OnDispose()
        {
            _service.DashesBarModelUpdated -= OnModelUpdated;
            _subscription.Dispose();
            base.OnDispose();
        }

        private void OnModelUpdated()
        {
            _dashesBarModel = _service.DashPointsStateModel;
            // Presenter may be null before the view is created; the model field is updated either
            // way.
            Presenter?.SetData(_dashesBarModel);
        }

        private void OnOpenMaxRequest()
        {
            // Requests for the offer are ignored once the bar has been purchased.
            if (!_dashesBarModel.IsPurchased)
            {
                OnPurchaseClicked();
            }
        }
    }
}
