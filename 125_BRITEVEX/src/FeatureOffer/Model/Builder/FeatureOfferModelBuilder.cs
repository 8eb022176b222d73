/*
 * Turns FeatureOfferData and a payment page template into a FeatureOfferModel by picking a payment
 * type, page type, transaction source and resource key from the offer type. Most types map
 * straight to a fixed set of values. Limited-offer and error-when-buying-hints offers go through
 * BuildFeatureOfferModel instead. For second-currency data with a positive needed amount, that
 * path narrows the template to one card holder: the smallest one that covers the amount, or else
 * the largest one, with an analytics event logged. Unsupported types and templates left empty give
 * FeatureOfferModel.Empty.
 */
using System;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Model;
using System.Linq;
using XLog;
using BRITEVEX.Analytics;

namespace BRITEVEX.FeatureOffer.Model.Builder
{
    public class FeatureOfferModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("FeatureOfferModelBuilder");

        /// <summary>
        /// Used only to report that a payment page cannot cover the needed second-currency amount.
        /// </summary>
        private readonly RenvatraAnalytics _analytics;

        public FeatureOfferModelBuilder(RenvatraAnalytics analytics)
        {
            _analytics = analytics;
        }

        public FeatureOfferModel Build(FeatureOfferData offerData, PaymentPageTemplateModel ppTemplate)
        {
            // An Unknown display type falls back to Single, so every built model carries a
            // concrete display type.
            FeatureOfferDisplayType displayType =
                offerData.DisplayType != FeatureOfferDisplayType.Unknown
                    ? offerData.DisplayType
                    : FeatureOfferDisplayType.Single;
            switch (offerData.Type)
            {
                case FeatureOfferType.FeatureOfferBlast:
                    return new FeatureOfferModel(offerData, PaymentType.Local_Blast_Offer,
                        PaymentPageType.Blast_Offer_Popup, TransactionSourceType.Payment_Blast_Offer, ppTemplate,
                        new FeatureOfferResourcesParameters("blast_offer"), displayType);
                case FeatureOfferType.FeatureOfferHint:
                    return new FeatureOfferModel(offerData, PaymentType.Local_Hint_Offer,
                        PaymentPageType.Hints_Offer_Popup, TransactionSourceType.Payment_Hint_Offer, ppTemplate,
                        new FeatureOfferResourcesParameters("hint_offer"), displayType);
                case FeatureOfferType.FeatureOfferSecondCurrency:
                    return new FeatureOfferModel(offerData, PaymentType.Local_Second_Currency_Offer,
                        PaymentPageType.Second_Currency_Offer_Popup,
                        TransactionSourceType.Payment_Second_Currency_Offer, ppTemplate,
                        new FeatureOfferResourcesParameters("second_currency_offer_popup"), displayType);
                case FeatureOfferType.FeatureOfferRollingOffer:
                    return new FeatureOfferModel(offerData, PaymentType.Local_Specials,
                        PaymentPageType.Rolling_Offer_Popup, TransactionSourceType.Payment_Rolling_Offer, ppTemplate,
                        new FeatureOfferResourcesParameters("rolling_offer"), displayType);
                case FeatureOfferType.FeatureOfferDecoy:
                    return new FeatureOfferModel(offerData, PaymentType.Local_Decoy,
                        PaymentPageType.Decoy_Offer_Purchase_Popup, TransactionSourceType.Payment_Decoy_Offer, ppTemplate,
                        new FeatureOfferResourcesParameters("decoy_offer"), displayType);
                // Double-charge offers reuse the decoy payment type and decoy purchase popup, but
                // keep their own transaction source and resource key.
                case FeatureOfferType.FeatureOfferDoubleCharge:
                    return new FeatureOfferModel(offerData, PaymentType.Local_Decoy,
                        PaymentPageType.Decoy_Offer_Purchase_Popup, TransactionSourceType.Payment_Double_Offer, ppTemplate,
                        new FeatureOfferResourcesParameters("double_offer"), displayType);
                case FeatureOfferType.FeatureOfferLimitedOffer:
                case FeatureOfferType.FeatureOfferErrorWhenBuyingHints:
                    return BuildFeatureOfferModel(offerData, ppTemplate, displayType);
                case FeatureOfferType.FeatureOfferDoors:
                    return new FeatureOfferModel(offerData, PaymentType.Local_Doors,
                        PaymentPageType.Local_Doors, TransactionSourceType.Payment_Local_Doors, ppTemplate,
                        new FeatureOfferResourcesParameters("doors_offer", 1), displayType);
                // Timed quantitative offers share the second-currency payment type and the
                // "decoy_offer" resource key with other offers, but have their own page type and
                // transaction source.
                case FeatureOfferType.FeatureOfferTimedQuantitativeBonus:
                    return new FeatureOfferModel(offerData, PaymentType.Local_Second_Currency_Offer,
                        PaymentPageType.Timed_Quantitative_Offer_Popup,
                        TransactionSourceType.Payment_Timed_Quantitative_Offer, ppTemplate,
                        new FeatureOfferResourcesParameters("decoy_offer"), displayType);
                // Unknown offer types are logged as errors and yield the empty model rather than
                // throwing.
                default:
                    Log.Error($"Unsupported offer type {offerData.Type}");
                    return FeatureOfferModel.Empty;
            }
        }

        /// <summary>
        /// The transaction source defaults to Max_Cards. Only FeatureOfferSecondCurrencyData with
        /// NeededAmount above zero narrows the template and takes its transaction source, cast from
        /// the data's numeric value. Other data keeps the template unchanged.
        /// </summary>
        private FeatureOfferModel BuildFeatureOfferModel(FeatureOfferData data, PaymentPageTemplateModel ppTemplate, FeatureOfferDisplayType displayType)
        {
            var transactionSourceType = TransactionSourceType.Payment_Second_Currency_Max_Cards;

            if (data is FeatureOfferSecondCurrencyData currencyOfferData && currencyOfferData.NeededAmount > 0)
            {
                ppTemplate = GetTemplateWithEnoughAmount(ppTemplate, currencyOfferData);
                transactionSourceType = (TransactionSourceType) currencyOfferData.TransactionSourceType;
            }

            // Catches both an empty template passed in and a narrowing that found no card holder
            // at all.
            if (ppTemplate == PaymentPageTemplateModel.Empty)
            {
                return FeatureOfferModel.Empty;
            }

            return new FeatureOfferModel(data, PaymentType.Local_Second_Currency_Max_Cards,
                PaymentPageType.Second_Currency_Max_Card_Offer_Popup, transactionSourceType, ppTemplate,
                new FeatureOfferResourcesParameters("second_currency_offer_popup"), displayType);
        }

        private PaymentPageTemplateModel GetTemplateWithEnoughAmount(PaymentPageTemplateModel ppTemplate, FeatureOfferSecondCurrencyData data)
        {
            // Sorts card holders ascending by the second-currency amount on the first benefit of
            // their first option of their first card. Holders with no card, option, benefits or
            // second-currency benefit get a null key, and null sorts before any amount.
            var cardHolders = ppTemplate.CardHolders.OrderBy(cardHolder =>
            {
                var card = cardHolder.Cards.FirstOrDefault();
                if (card == null)
                {
                    return null;
                }

                var option = card.Options.FirstOrDefault();
                if (option == null)
                {
                    return null;
                }

                var mainBenefits = option.MainBenefits;
                if (mainBenefits == null)
                {
                    return null;
                }

                return mainBenefits.FirstOrDefault((benefit => benefit.SkuId == SkuId._SecondsCurrency))
                    ?.GetBenefitData<PaymentPageTemplateBenefitDataSecondCurrencyModel>().Amount;
            }).ToArray();

            // Because the list is ascending, this finds the smallest holder that covers the need.
            // For example, with amounts null, 50, 200 and 500 and a need of 150, the holder with
            // 200 is chosen. With a need of 900, nothing matches and the fallback returns the
            // holder with 500.
            var appropriateCardHolder = cardHolders.FirstOrDefault(cardHolder =>
                {
                        var card = cardHolder.Cards.FirstOrDefault();

                        var cardAmount = card?.Options
                            .FirstOrDefault()?.MainBenefits
                            ?.FirstOrDefault((benefit => benefit.SkuId == SkuId._SecondsCurrency))
                            ?.GetBenefitData<PaymentPageTemplateBenefitDataSecondCurrencyModel>().Amount;

                        // A null amount makes this lifted comparison false, so holders without a
                        // second-currency benefit never match.
                        return cardAmount >= data.NeededAmount;
                    }) ?? 
                GetNearestAndLog(cardHolders, ppTemplate.FirstPaymentPageId, data.NeededAmount);
            
            // The new template keeps DynamicUi and ComfortZonePosition but holds just the chosen
            // card holder. It is empty only when the template had no card holders.
            return appropriateCardHolder != null
                ? new PaymentPageTemplateModel(new []{ appropriateCardHolder }, ppTemplate.DynamicUi, ppTemplate.ComfortZonePosition)
                : PaymentPageTemplateModel.Empty;
        }

        /// <summary>
        /// Logs the not-enough-currency event on the transaction funnel before falling back.
        /// </summary>
        private PaymentPageTemplateCardHolderModel GetNearestAndLog(PaymentPageTemplateCardHolderModel[] cards, int paymentPageId, long neededAmount)
        {
            var transactionEvent =
                _analytics.CreateEventBuilder(FeatureOfferEvents.PaymentPageHasNotEnoughCurrencyToBuyEvent(
                    PaymentPageType.Second_Currency_Max_Card_Offer_Popup, paymentPageId, neededAmount)).ApplyFunnel("transaction").Build();
            _analytics.LogEvent(transactionEvent);
            // The last entry of the ascending sort holds the largest amount. It is null only when
            // the array is empty.
            return cards.LastOrDefault();
        }

    }
}
