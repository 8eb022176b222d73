/*
 * Collects benefit amounts that a feature offer reports through the benefit-indication interface
 * and uses them to pick and show the matching payment result popup. The Set* methods only store
 * values in fields. ShowSuccessPopup later reads them, together with the offer model, to choose
 * between a second-currency popup, a popup without a main benefit, and the standard coins success
 * popup. The Set* calls must therefore come before ShowSuccessPopup for their amounts to appear.
 * Failure and restriction popups pass straight through to IPaymentPopups.
 */
using System.Linq;
using System.Threading.Tasks;
using InAppPurchases;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.View.FeatureOfferPopup;
using BRITEVEX.Payments.API.Contracts.Controller;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Shared.Benefits;
using BRITEVEX.Shared.Common.Model;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using System;
using XLog;

namespace BRITEVEX.FeatureOffer.View
{
    public partial class FeatureOfferPurchaseResultPopups : IFeatureOfferBenefitIndicationHolderView
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureOfferPurchaseResultPopups));

        private readonly IPaymentPopups _paymentPopups;
        private readonly GameSession _gameSession;
        private readonly IPaymentSuccessPopupParametersBuilder _paymentSuccessPopupParametersBuilder;
        /// <summary>
        /// Offer types that send ShowSuccessPopup to the second-currency popup regardless of the
        /// card's benefits.
        /// </summary>
        private readonly FeatureOfferType[] _secondCurrencyOfferTypes;
        /// <summary>
        /// Amounts stored by the Set* methods, each 0 until its setter runs; ShowSuccessPopup reads
        /// the picks, doors tickets, hints and second-currency amounts.
        /// </summary>
        private int _extraPicks;
        private int _doorsTickets;
        private int _silverTicketAmount;
        private int _goldenTicketAmount;
        private long _hintsAmount;
        private long _secondCurrencyAmount;

        /// <summary>
        /// Disposing has no default handler. Dispose raises it only when something has subscribed.
        /// </summary>
        public event Action Disposing;

        public void SetExtraPicksAmount(int amount)
        {
            _extraPicks = amount;
        }

        public void SetDoorsTicketsAmount(int amount)
        {
            _doorsTickets = amount;
        }

        public void SetRaffleTicketsReward(int silverTicketAmount, int goldenTicketAmount)
        {
            _silverTicketAmount = silverTicketAmount;
            _goldenTicketAmount = goldenTicketAmount;
        }

        public void ShowSlotoCards(int rareness, int count, int totalCount)
        {
            //noop
        }

        public void HideSlotoCardsIndication()
        {
        }

        public void ShowSlotoClubIndication(double pointsAmount)
        {
        }

        public void HideSlotoClubIndication()
        {
        }

        public void SetCoinsAmount(long amount)
        {
        }

        public void SetHintsAmount(long amount)
        {
            _hintsAmount = amount;
        }

        public void SetSecondCurrencyAmount(long amount)
        {
            _secondCurrencyAmount = amount;
        }

        public void SetSecondCurrencyDiscount(long wasAmount, double discountPercentage)
        {
            // noop
        }

        public Task ShowSuccessPopup(ControllerBase controller, FeatureOfferModel featureOffer, int optionId)
        {
            Log.Info($"{nameof(ShowSuccessPopup)}");

            // An option id the offer does not know yields the Empty option, which is replaced by
            // the offer's default PaymentOption so that cost and coins come from a real option.
            var option = featureOffer.GetPaymentOptionById(optionId);

            if (option == PaymentPageTemplateOptionModel.Empty)
            {
                option = featureOffer.PaymentOption;
            }

            var cost = option.Cost;

            // This takes the card that contains the option id from the first holder that has it.
            // paymentBenefits is the first main benefit of that card's first option. The whole
            // chain is null when no holder matches.
            var card = featureOffer.CardHolderModels.Select(holder => holder.GetCardByOptionId(optionId)).FirstOrDefault(holderCard => holderCard != PaymentPageTemplateCardModel.Empty);
            var paymentBenefits = card?.Options[0].MainBenefits[0];

            // Per-card benefits take precedence; the offer-wide PaymentBenefits are used when no
            // card matched or the card has no benefit list.
            var singleBenefits = card?.Benefits?? featureOffer.PaymentBenefits;

            // Each point value comes from the first benefit with the given SkuId and falls back to
            // 0 when the list has no such benefit.
            var srPoints = singleBenefits.FirstOrDefault(b => (long)b.SkuId == 10001)?.GetBenefitData<PaymentPageTemplateBenefitDataTrsPointsModel>().Amount ?? 0;
            var clubPoints = singleBenefits.FirstOrDefault(b => b.SkuId == SkuId.SlotoClubPack)?.GetBenefitData<PaymentPageTemplateBenefitDataSlotoClubModel>().Points ?? 0;
            var slotoBucksAmount = singleBenefits.FirstOrDefault(b => (long)b.SkuId == 200031)?.GetBenefitData<PaymentPageTemplateBenefitDataSlotoBucksModel>().Amount ?? 0;

            // Only the amount that matches the offer's PaymentType is forwarded. For example, a
            // HintOffer with _hintsAmount 5 passes 5 hints, while extra picks and doors tickets go
            // out as 0.
            long extraPicksAmount = featureOffer.PaymentType == PaymentType.ExtraPicksOffer ? _extraPicks: 0;
            var hintsOfferAmount = featureOffer.PaymentType == PaymentType.HintOffer ? _hintsAmount : 0;
            long doorsTicketsAmount = featureOffer.PaymentType == PaymentType.DoorTicketsOffer ? _doorsTickets : 0;

            // && binds tighter than ||, so the second-currency popup is chosen when the offer type
            // is listed, or when a card matched and its first main benefit is second currency.
            if (_secondCurrencyOfferTypes.Contains(featureOffer.OfferType)
                || paymentBenefits != null && paymentBenefits.SkuId == SkuId.SecondCurrency)
            {
                // _secondCurrencyAmount is passed whatever the PaymentType is.
                return _paymentPopups.ShowSuccessSecondCurrencyPopup(
                    controller,
                    _secondCurrencyAmount,
                    cost,
                    srPoints,
                    clubPoints,
                    hintsOfferAmount,
                    slotoBucksAmount,
                    extraPicksPoints: extraPicksAmount,
                    doorsTicketsAmount: doorsTicketsAmount
                    );
            }

            // Coins come from the first coins main benefit of the chosen option, or 0 when it has
            // none; a 0 result selects the popup without a main benefit.
            var coins = (long) (option.GetMainBenefits<PaymentPageTemplateBenefitDataCoinsModel>().FirstOrDefault()?.Amount ?? 0);
            if (coins == 0)
            {
                // Carries the same cost, points, hints, picks and SlotoBucks values through the
                // builder, with gift-card purchase fixed to false.
                var successPopupParams = 
                    _paymentSuccessPopupParametersBuilder
                    .WithController(controller)
                    .WithViewContext(controller.ViewContext)
                    .WithCost(option.Cost)
                    .WithSrPoints(srPoints)
                    .WithCoinsAmount(coins)
                    .WithClubPoints(clubPoints)
                    .WithHintsOfferAmount(hintsOfferAmount)
                    .WithExtraPicksPoints(extraPicksAmount)
                    .WithPurchaseWithGiftCard(false)
                    .WithSlotoBucks(slotoBucksAmount)
                    .Build();
                return _paymentPopups.ShowSuccessPopupWithoutMainBenefit(successPopupParams);
            }

            // Standard path for options that grant coins, with forceShowSlotoBucks set to true on
            // every call.
            return _paymentPopups.ShowSuccessPopup(
                controller,
                        coins,
                        cost,
                        srPoints,
                        clubPoints,
                        hintsOfferAmount,
                        extraPicksPoints: extraPicksAmount,
                        doorsTicketsAmount: doorsTicketsAmount,
                        slotoBucksAmount: slotoBucksAmount,
                        forceShowSlotoBucks: true
                        );
        }

        public Task ShowPaymentsRestrictedPopup(ControllerBase controller)
        {
            return _paymentPopups.ShowPaymentsRestrictedPopup(controller);
        }

        public Task ShowPurchaseFailedPopup(ControllerBase controller)
        {
            return _paymentPopups.ShowPurchaseFailedPopup(controller, "");
        }

        public Task ChooseAndShowPurchaseFailedPopup(ControllerBase controller,
            IPayment<PaymentExtra> paymentResultPayment)
        {
            return _paymentPopups.ChooseAndShowPurchaseFailedPopup(controller, paymentResultPayment);
        }

        public void Dispose()
        {
               // Nothing guards against repeat calls, so each Dispose raises Disposing again for
               // the current subscribers.
               Disposing?.Invoke();              
        }
    }
}
