/*
 * Presents a purchase popup. It re-raises the view's buy click as BuyClicked and formats a payment
 * option's cost into the price label. It implements ICustomizableViewItem by exposing two
 * dictionaries that map asset keys to handlers. The graphic dictionary has one entry,
 * "DashesMaxInfo", whose handler puts the received image into the view's info holder, and the text
 * dictionary starts empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using SF.Common.View.Customization;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;


namespace BRITEVEX.Dashes.Bar.View.PurchasePopup
{
    public class DashesBarPurchasePopupPresenter : PresenterBase<IDashesBarPurchasePopupView>, ICustomizableViewItem
    {
        private readonly ICurrencyFormatter _currencyFormatter;

        /// <summary>
        /// Handlers keyed by asset name; filled in the constructor and handed out as is through the
        /// property below.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers =
            new Dictionary<string, Action<Stream>>();

        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers =
            new Dictionary<string, Action<string>>();

        public DashesBarPurchasePopupPresenter(PresenterParameters parameters, ICurrencyFormatter currencyFormatter)
            : base(parameters)
        {
            _currencyFormatter = currencyFormatter;
            View.BuyClicked += OnBuyClicked;

            _customGraphicAssetsHandlers["DashesMaxInfo"] = SetBackground;
        }

        /// <summary>
        /// Draws the supplied image stream inside the view's InfoHolder container.
        /// </summary>
        private void SetBackground(Stream infoStream)
        {
            infoStream.AddCustomImage(View.InfoHolder);
        }

        protected override void OnViewDispose()
        {
            View.BuyClicked -= OnBuyClicked;
            base.OnViewDispose();
        }

        public event Action BuyClicked = delegate { };

        private void OnBuyClicked()
        {
            BuyClicked();
        }

        public void SetPaymentPage(PaymentPageTemplateOptionModel paymentOption)
        {
            // The currency formatter builds the cost text with its sign, and the view receives it
            // unchanged.
            string totalCost = _currencyFormatter.FormatCostWithSign(paymentOption);
            View.SetPrice(totalCost);
        }

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return _customTextsAssetsHandlers; }
        }
    }
}
