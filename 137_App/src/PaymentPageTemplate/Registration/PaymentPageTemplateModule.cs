using Autofac;
using BRITEVEX.AutofacExtensions;
using PaymentPageTemplate.API;

namespace PaymentPageTemplate.Registration
{
    /// <summary>
    /// The payment page template's module, named by ModulesRegistratorCommand: one template service per signed-in session.
    /// </summary>
    public class PaymentPageTemplateModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PaymentPageTemplateService>().As<IPaymentPageTemplateService>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
