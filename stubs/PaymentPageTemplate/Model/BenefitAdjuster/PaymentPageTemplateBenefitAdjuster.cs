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
    }

    public class PaymentPageTemplateBenefitAdjusterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PaymentPageTemplateBenefitAdjuster>().AsSelf().SingleInstance();
        }
    }
}
