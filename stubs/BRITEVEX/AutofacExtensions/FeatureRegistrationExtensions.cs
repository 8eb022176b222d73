// Stand-in for the framework's registration by segment (BRITEVEX.AutofacExtensions, RegisterBasedOnFeature): the
// service resolves to the implementation while the player's segment has the feature, and to the stub otherwise (read
// on each resolve; no feature provider yet counts as off).
using Autofac;
using Autofac.Builder;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.AutofacExtensions
{
    public static class FeatureRegistrationExtensions
    {
        public static IRegistrationBuilder<TService, SimpleActivatorData, SingleRegistrationStyle> RegisterBasedOnFeature<TService, TImplementation, TStub>(
            this ContainerBuilder builder, GameFeature feature)
            where TImplementation : TService
            where TStub : TService
        {
            return builder.RegisterBasedOnCondition<TService, TImplementation, TStub>(
                ctx => ctx.Resolve<IFeatureProvider>().IsSegmentIdEnabled(feature));
        }
    }
}
