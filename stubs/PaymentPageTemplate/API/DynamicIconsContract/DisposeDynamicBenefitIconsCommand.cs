// Stand-in for the payment page template library's command that lets go of the benefits' dynamic icons
// (PaymentPageTemplate.API.DynamicIconsContract); the icons are placeholders here, and no texture is held to release.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace PaymentPageTemplate.API.DynamicIconsContract
{
    public class DisposeDynamicBenefitIconsCommand : IDisposeDynamicBenefitIconsCommand
    {
        public void Execute()
        {
        }
    }

    public class DynamicBenefitIconsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CollectDynamicBenefitAssetsCommand>().As<ICollectDynamicBenefitAssetsCommand>();
            builder.RegisterType<DisposeDynamicBenefitIconsCommand>().As<IDisposeDynamicBenefitIconsCommand>();
        }
    }
}
