// Stand-in for the payment page template library's benefit adjuster (PaymentPageTemplate.Model.BenefitAdjuster): fits a
// list's key benefits to the number its place shows (the extra benefits box: 3); the key benefits past that number
// are shown as ordinary ones (their kind is changed in place).
using System.Linq;
using Autofac;
using BRITEVEX.AutofacExtensions;
using PaymentPageTemplate.API.Model.Benefits;

namespace PaymentPageTemplate.Model.BenefitAdjuster
{
    public class PaymentPageTemplateBenefitAdjuster
    {
        public const int ExtraBenefitBoxKeyBenefits = 3;

        public void AdjustKeyBenefitsAmount(PaymentPageTemplateBenefitAdjusterType type, PaymentPageTemplateBenefitModel[] benefits)
        {
            foreach (var benefit in benefits.Where(b => b.ItemType == PaymentPageTemplateBenefitType.KeyBenefit).Skip(ExtraBenefitBoxKeyBenefits))
                benefit.ItemType = PaymentPageTemplateBenefitType.Regular;
        }

        /// <summary>The same for the benefits of each card of the page.</summary>
        public void AdjustKeyBenefitsAmountInModel(PaymentPageTemplateBenefitAdjusterType type, PaymentPageTemplate.API.Model.PaymentPageTemplateModel model)
        {
            foreach (var card in (model?.CardHolders ?? new PaymentPageTemplate.API.Model.PaymentPageTemplateCardHolderModel[0]).SelectMany(h => h.Cards))
                AdjustKeyBenefitsAmount(type, card.Benefits);
        }
    }

    public class PaymentPageTemplateBenefitAdjusterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PaymentPageTemplateBenefitAdjuster>().AsSelf().SingleInstance();
        }
    }
}
