/*
 * Chooses the presenter class for a feature offer popup from the offer type and creates it through
 * the injected presenter factory, passing the popup and the offer as parameters. Validation runs
 * first: a decoy offer without exactly three card holders is logged and yields null instead of a
 * presenter. Any type without a case throws NotSupportedException, so a new FeatureOfferType must
 * be mapped here before its popups can open.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.View.FeatureOfferPopup;
using System;
using XLog;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup.Factory
{
    public class FeatureOfferPopupPresenterFactory : IFeatureOfferPopupPresenterFactory
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureOfferPopupPresenterFactory));

        private readonly IPresenterFactory _presenterFactory;

        public FeatureOfferPopupPresenterFactory(IPresenterFactory presenterFactory)
        {
            _presenterFactory = presenterFactory;
        }

        /// <summary>
        /// Callers must handle three outcomes: a presenter, null for an offer that fails
        /// validation, or an exception for an unmapped type.
        /// </summary>
        public IFeatureOfferPopupPresenter CreateFeatureOfferPopupPresenter(IFeatureOfferPopup popup, FeatureOfferModel offer)
        {
            if (ValidateOffer(offer) == false)
            {
                return null;
            }

            switch (offer.OfferType)
            {
                case FeatureOfferType.Regular:
                {
                    return _presenterFactory.CreateWithParam<FeatureOfferBuyPopupPresenter, IFeatureOfferPopup, FeatureOfferModel>(popup, offer);
                }

                case FeatureOfferType.Hints:
                {
                    return _presenterFactory.CreateWithParam<FeatureOfferHintsBuyPopupPresenter, IFeatureOfferPopup, FeatureOfferModel>(popup, offer);
                }

                case FeatureOfferType.DoorTickets:
                {
                    return _presenterFactory.CreateWithParam<FeatureOfferDoorsTicketsBuyPopupPresenter, IFeatureOfferPopup, FeatureOfferModel>(popup, offer);
                }

                // These three types share one presenter, which only sets a buy button state and a
                // formatted price.
                case FeatureOfferType.Cashback:
                case FeatureOfferType.BonusOffer:
                case FeatureOfferType.ConfirmShortCashback:
                {
                    return _presenterFactory.CreateWithParam<FeatureOfferSecondCurrencyPopupPresenter, IFeatureOfferPopup, FeatureOfferModel>(popup, offer);
                }

                case FeatureOfferType.RollingOffer:
                {
                    return _presenterFactory.CreateWithParam<FeatureOfferRollingOfferPopupPresenter, IFeatureOfferPopup, FeatureOfferModel>(popup, offer);
                }

                case FeatureOfferType.DecoyOffer:
                case FeatureOfferType.DecoyOfferMightAndMagic: 
                {
                    // Decoy presenters take the options-capable popup interface; the as cast
                    // passes null when the popup does not implement IFeatureOfferPopupWithOptions.
                    return _presenterFactory.CreateWithParam<FeatureOfferDecoyOfferPopupPresenter, IFeatureOfferPopupWithOptions, FeatureOfferModel>(popup as IFeatureOfferPopupWithOptions, offer);
                }

                case FeatureOfferType.DoubleOffer:
                {
                    return _presenterFactory.CreateWithParam<FeatureOfferDoubleOfferPopupPresenter, IFeatureOfferPopup, FeatureOfferModel>(popup, offer);
                }
            }

            throw new NotSupportedException($"{nameof(FeatureOfferPopupPresenterFactory)} :: Unsupported offer type {offer.OfferType}");
        }

        /// <summary>
        /// Only the two decoy types have a rule: exactly three card holders. For example, two
        /// holders log a warning and return false, and an empty template gives Length 0 and is
        /// rejected too; every other type passes.
        /// </summary>
        private static bool ValidateOffer(FeatureOfferModel offer)
        {
            switch (offer.OfferType)
            {
                case FeatureOfferType.DecoyOffer:
                case FeatureOfferType.DecoyOfferMightAndMagic:
                {
                    if (offer.CardHolderModels.Length != 3)
                    {
                        Log.Warn($"Unsupported number of Decoy Offer options supplied: {offer.CardHolderModels.Length}");
                        return false;
                    }

                    break;
                }
            }

            return true;
        }
    }
}
