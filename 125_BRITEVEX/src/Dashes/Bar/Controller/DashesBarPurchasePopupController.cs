/*
 * Runs the popup that sells the DashMax offer for the dashes bar. PrepareData fetches the payment
 * option, TrySetData applies optional dynamic-asset customization before the base data step, and
 * SetPopupData shows the payment page and wires the buy button. A buy click refreshes the model
 * and starts a purchase only if the refreshed model is non-empty and not yet purchased. The popup
 * closes with Success when the purchase returns Ok or the bar turns out to be purchased already.
 * The payment option fetched in PrepareData is reused for the purchase.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using PaymentPageTemplate.API.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Service;
using BRITEVEX.Dashes.Bar.Assets;
using BRITEVEX.Dashes.Bar.Command;
using BRITEVEX.Dashes.Bar.View.PurchasePopup;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using static SF.Common.Observable;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarPurchasePopupController :
        DashesPopupControllerBase<
            DashesBarPurchasePopupPresenter,
            DashesBarPurchasePopupView,
            IDashesBarPurchasePopupView>
    {
        private readonly DashesBarGetDashMaxPaymentOptionCommand _getDashMaxPaymentOptionCommand;
        private readonly DashesBarPurchaseDashMaxCommand _purchaseDashMaxCommand;
        private readonly ICommandFactory _commandFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IDashPointsService _service;
        private readonly DashesBarMaxOfferAssetsConfiguration _assetsConfiguration;
        /// <summary>
        /// Set in PrepareData and passed both to the presenter and to the purchase command.
        /// </summary>
        private PaymentPageTemplateOptionModel _paymentOption;

        protected override string AssetsTag => "dashes_bar_purchase_popup";

        public DashesBarPurchasePopupController(IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            DashesBarGetDashMaxPaymentOptionCommand getDashMaxPaymentOptionCommand,
            DashesBarPurchaseDashMaxCommand purchaseDashMaxCommand,
            IOverlayFactory overlayFactory,
            IDashPointsService service,
            ICommandFactory commandFactory,
            DashesBarMaxOfferAssetsConfiguration assetsConfiguration)
            : base(presenterFactory, assetsHandler)
        {
            _getDashMaxPaymentOptionCommand = getDashMaxPaymentOptionCommand;
            _purchaseDashMaxCommand = purchaseDashMaxCommand;
            _overlayFactory = overlayFactory;
            _service = service;
            _commandFactory = commandFactory;
            _assetsConfiguration = assetsConfiguration;
        }

        protected override async Task<bool> PrepareData()
        {
            _paymentOption = await _getDashMaxPaymentOptionCommand.Execute();

            // False is reported when the command yields the Empty option.
            return _paymentOption != PaymentPageTemplateOptionModel.Empty;
        }

        protected override Task<bool> TrySetData()
        {
            // The predicate is always true, so the base step runs whatever the customization
            // returns.
            return FromAsync(CustomizePopup)
                .ThenIf(() => true, base.TrySetData, false, StopToken);
        }

        protected override void SetPopupData()
        {
            Presenter.SetPaymentPage(_paymentOption);
            Presenter.BuyClicked += OnBuyClicked;

            base.SetPopupData();
        }

        protected override void OnDispose()
        {
            if (Presenter != null)
            {
                Presenter.BuyClicked -= OnBuyClicked;
            }

            base.OnDispose();
        }

        private Task<bool> CustomizePopup()
        {
            // Customizes the presenter from the configured asset under the DashesMaxInfo key,
            // using the Optional strategy.
            return _commandFactory
                .Get<IDynamicAssetsCustomizationCommand>()
                .CustomizeAsMedia(_assetsConfiguration.AssetId, ["DashesMaxInfo"], Presenter,
                    DynamicAssetsCustomizationStrategy.Optional, StopToken);
        }

        private async void OnBuyClicked()
        {
            // The handler is detached for the whole flow so further taps cannot start a second
            // purchase; HandlePaymentResult reattaches it.
            Presenter.BuyClicked -= OnBuyClicked;
            using (_overlayFactory.Show(ViewContext))
            {
                // When IsNotPurchased fails, the purchase is skipped and null reaches
                // HandlePaymentResult.
                await FromAsync(UpdateModel)
                    .ThenIf(IsNotPurchased, Purchase, null, StopToken)
                    .Then(HandlePaymentResult, StopToken);
            }
        }

        private Task<DashPointsStateModel> UpdateModel()
        {
            return _service.RefreshDashesBarData(string.Empty);
        }

        private bool IsNotPurchased(DashPointsStateModel model)
        {
            // An Empty model from the refresh also counts as not purchasable, so no payment starts
            // without fresh data.
            return model != DashPointsStateModel.Empty && !model.IsPurchased;
        }

        private Task<PaymentFlowResult> Purchase()
        {
            return _purchaseDashMaxCommand.Execute(this, _paymentOption, StopToken);
        }

        private void HandlePaymentResult(PaymentFlowResult paymentFlowResult)
        {
            Presenter.BuyClicked += OnBuyClicked;
            switch (paymentFlowResult)
            {
                // Null means no purchase was attempted; the popup closes with Success only if the
                // service model already shows the bar as purchased.
                case null:
                {
                    if (_service.DashPointsStateModel.IsPurchased)
                    {
                        Presenter.View.Close(DashesPopupResult.Success);
                    }

                    break;
                }
                // Any other status leaves the popup open with the buy button active again.
                case { Status: Payments.API.Model.PaymentFlowStatus.Ok}:
                {
                    Presenter.View.Close(DashesPopupResult.Success);
                    break;
                }
            }
        }
    }
}
