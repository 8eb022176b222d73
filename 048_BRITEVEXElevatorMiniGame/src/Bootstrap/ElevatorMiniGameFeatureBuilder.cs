/*
 * Builds the mini game feature around its root router from the play parameters. The parent scope
 * and thread environment go to the Viper base class, and Configuration adds the per-feature
 * registrations from ConfigureBuilder.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.ElevatorMiniGame.Root.Router;
using BRITEVEX.Viper.Extensions.Builder;

namespace BRITEVEX.ElevatorMiniGame.Bootstrap
{
    public class ElevatorMiniGameFeatureBuilder : ViperFeatureBuilder<
        ElevatorMiniGameRootRouter, ElevatorMiniGamePlayParameters>,
        IElevatorMiniGameFeatureBuilder
    {
        public ElevatorMiniGameFeatureBuilder(ILifetimeScope parentLifetimeScope,
            IThreadEnvironment threadEnvironment) : base(
            parentLifetimeScope, threadEnvironment)
        {
        }

        protected override void Configuration(ContainerBuilder builder)
        {
            ElevatorMiniGameScopeConfiguration.ConfigureBuilder(builder);
        }
    }
}
