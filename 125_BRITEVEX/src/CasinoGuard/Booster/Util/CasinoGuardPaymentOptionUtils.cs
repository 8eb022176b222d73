/*
 * Sums the SpinCount of every main benefit on an option whose SKU is the booster SKU; an option
 * without such a benefit yields 0. For example, booster benefits of 5 and 10 spins give 15.
 */
using System.Linq;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Model;

namespace BRITEVEX.CasinoGuard.Booster.Util
{
    public static class CasinoGuardPaymentOptionUtils
    {
        private const SkuId CasinoGuardBoosterSkuId = (SkuId)200050;

        public static int GetSpinCount(PaymentPageTemplateOptionModel model)
        {
            var benefits = model.MainBenefits.Where(b => b.SkuId == CasinoGuardBoosterSkuId);
            var spinCount = 0;
            foreach (var benefit in benefits)
            {
                spinCount += benefit.GetBenefitData<PaymentPageTemplateBenefitDataCasinoGuardBoosterModel>().SpinCount;
            }

            return spinCount;
        }
    }
}
