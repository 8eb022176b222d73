// Stand-in for the framework's promotions provider (BRITEVEX.Promotions.Contracts): no promotion is read from the server
// in the tree; the promotions are those set (none runs until then).
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Promotions.Model;

namespace BRITEVEX.Promotions.Contracts
{
    public class PromotionProviderStandIn : IPromotionProvider
    {
        public GamePromotions Promotions { get; set; } = new GamePromotions(new Promotion[0]);
    }

    public class PromotionProviderStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PromotionProviderStandIn>().AsSelf().As<IPromotionProvider>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
