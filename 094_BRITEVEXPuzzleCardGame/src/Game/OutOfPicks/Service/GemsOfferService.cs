/*
 * Finds the smallest second-currency gem amount that a partner payment page offers at or above a
 * minimum. It fetches the page, reads one benefit from each card holder's first card and first
 * option, and returns that amount. If nothing qualifies, it returns 0.
 */
using System.Linq;
using System.Threading.Tasks;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Service
{
    public class GemsOfferService : IGemsOfferService
    {
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;

        public GemsOfferService(IPaymentPageTemplateService paymentPageTemplateService)
        {
            _paymentPageTemplateService = paymentPageTemplateService;
        }

        public async Task<long> GetOfferedGemsAmount(double minimumAmount)
        {
            var paymentPageTemplate =
                await _paymentPageTemplateService.GetPaymentPage(new[] { PaymentPageType.SHOW_STORE_PURCHASE_SLOTOCITY_PARTNER_OFFER_ON_SHOW_STORE });
            // For each card holder, a missing first card, first option, benefit list or
            // SECOND_CURRENCY benefit gives null, and null entries are dropped. The rest are
            // sorted by Amount from low to high and then filtered against minimumAmount.
            var firstOption = paymentPageTemplate.CardHolders
                    .Select(cardHolder =>
                    {
                        var firstCard = cardHolder.Cards.FirstOrDefault();
                        if (firstCard == null)
                        {
                            return null;
                        }

                        var firstCardFirstOption = firstCard.Options.FirstOrDefault();
                        if (firstCardFirstOption == null)
                        {
                            return null;
                        }

                        var benefits = firstCardFirstOption.MainBenefits;
                        if (benefits == null)
                        {
                            return null;
                        }

                        var mainQuantityBenefit = benefits.FirstOrDefault(benefit => benefit.SkuId == SkuId.SECOND_CURRENCY);
                        return mainQuantityBenefit?.GetBenefitData<PaymentPageTemplateBenefitDataSecondCurrencyModel>();
                    })
                    .Where(b => b != null)
                    .OrderBy(b => b.Amount)
                    .ToArray()
                    .Where(b => b.Amount >= minimumAmount);


            // Because the list is in ascending order, the first match is the smallest qualifying
            // amount. For example, amounts 500, 1000 and 2500 with a minimum of 800 give 1000.
            var lowestOption = firstOption.FirstOrDefault();

            // Returns 0 when no card holder offers an amount at or above the minimum.
            return lowestOption?.Amount ?? 0;
        }
    }
}
