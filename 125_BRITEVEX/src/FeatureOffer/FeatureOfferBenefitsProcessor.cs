using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Model;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.BenefitProcessors;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using System.Collections.Generic;

namespace BRITEVEX.FeatureOffer
{
    public class FeatureOfferBenefitsProcessor
    {
        private readonly ISecondCurrencyBalanceService _secondCurrencyBalanceService;
        private readonly IEnumerable<IFeatureOfferBenefitProcessor> _benefitProcessors;
        private readonly FeatureOfferType[] _secondCurrencyOfferTypes;

        public FeatureOfferBenefitsProcessor(ISecondCurrencyBalanceService secondCurrencyBalanceService,
            IEnumerable<IFeatureOfferBenefitProcessor> benefitProcessors)
        {
            _secondCurrencyBalanceService = secondCurrencyBalanceService;
            _benefitProcessors = benefitProcessors;
            // The offer type that the model builder gives the second currency's payment page.
            _secondCurrencyOfferTypes = new[] { FeatureOfferType.FeatureOfferSecondCurrency };
        }
        
        public Task Process(FeatureOfferModel featureOffer, int optionId = 0)
        {
            // Only the card for the option in the first matching holder is read, and it must have at least
            // one option and main benefit. When no holder has a card for the option, mainBenefit
            // stays null and only the offer type decides the refresh.
            var mainBenefit = featureOffer.CardHolderModels.Select(holder => holder.GetCardByOptionId(optionId)).FirstOrDefault(card => card != PaymentPageTemplateCardModel.Empty)?.Options[0].MainBenefits[0];

            // Every registered processor runs in turn, before any balance refresh, so the refresh
            // sees the state after all benefits are applied.
            foreach(var handler in _benefitProcessors)
            {
                handler.Process(featureOffer, optionId);
            }

            // && binds tighter than ||, so the SKU test is guarded by the null check. Either an
            // offer type listed for second currency or a second-currency main benefit triggers the
            // refresh.
            if (_secondCurrencyOfferTypes.Contains(featureOffer.OfferType) || mainBenefit != null && mainBenefit.SkuId == SkuIdConstants.SecondCurrency)
                return _secondCurrencyBalanceService.RefreshBalance(BalanceUpdateType.OfferCircle);
            else
                return TaskUtils.CompletedTask;
        }
    }
}
