// Stand-in for the payment page library's registrations (PaymentPageTemplate): its card presenters and their provider,
// the page model builder, the bundle filter, purchase and result commands the payment pages run, and the benefits panels.
using Autofac;
using BRITEVEX.AutofacExtensions;
using PaymentPageTemplate.Command;
using PaymentPageTemplate.Model.Builder;
using PaymentPageTemplate.Presenter;
using PaymentPageTemplate.Provider;
using PaymentPageTemplate.API.View.Benefits;
using PaymentPageTemplate.View.Benefits;

namespace PaymentPageTemplate
{
    public class PaymentPageTemplateLibraryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PaymentPageTemplateCardPresenterProvider>().As<IPaymentPageTemplateCardPresenterProvider>();
            builder.RegisterType<PaymentPageTemplateCardPresentersGroup>().AsSelf();
            builder.RegisterType<PaymentPageTemplateModelBuilder>().As<IPaymentPageTemplateModelBuilder>();
            builder.RegisterType<PaymentPageTemplateFilterSupportedBundlesCommand>().AsSelf();
            builder.RegisterType<PaymentPageTemplatePurchaseCommand>().AsSelf();
            builder.RegisterType<PaymentPageTemplateComposeResultCommand>().AsSelf();
            builder.RegisterType<PaymentPageTemplateBenefitsPanelViewFactory>().As<IPaymentPageTemplateBenefitsPanelViewFactory>();
        }
    }
}
