// Stand-in for the payment page template library's command that lets go of the benefits' dynamic icons
// (PaymentPageTemplate.API.DynamicIconsContract): the icons read for the open page are released.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace PaymentPageTemplate.API.DynamicIconsContract
{
    public class DisposeDynamicBenefitIconsCommand : IDisposeDynamicBenefitIconsCommand
    {
        private readonly DynamicBenefitIcons _icons;

        public DisposeDynamicBenefitIconsCommand(DynamicBenefitIcons icons)
        {
            _icons = icons;
        }

        public void Execute() => _icons.Clear();
    }

    public class DynamicBenefitIconsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CollectDynamicBenefitAssetsCommand>().As<ICollectDynamicBenefitAssetsCommand>();
            builder.RegisterType<DisposeDynamicBenefitIconsCommand>().As<IDisposeDynamicBenefitIconsCommand>();
            builder.RegisterType<UpdateDynamicBenefitIconsCommand>().As<IUpdateDynamicBenefitIconsCommand>();
            builder.RegisterType<DynamicBenefitIcons>().AsSelf().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
