using BRITEVEX.Shared.Common.Model;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.Payments.API.Contracts.Controller;
using BRITEVEX.Payments.API.Contracts.View;

namespace BRITEVEX.FeatureOffer.View
{
    public partial class FeatureOfferPurchaseResultPopups
    {
        /// <summary>
        /// The result popups of the session's offers; the offers sold for gems (the ones the single-pack gem popup shows)
        /// end with the gems popup.
        /// </summary>
        public FeatureOfferPurchaseResultPopups(IPaymentPopups paymentPopups, GameSession gameSession,
            IPaymentSuccessPopupParametersBuilder paymentSuccessPopupParametersBuilder)
        {
            _paymentPopups = paymentPopups;
            _gameSession = gameSession;
            _paymentSuccessPopupParametersBuilder = paymentSuccessPopupParametersBuilder;
            _secondCurrencyOfferTypes = new[] { FeatureOfferType.SlotoBucks, FeatureOfferType.Coins, FeatureOfferType.SecondCurrencyToSlotoBucks };
        }
    }
}
