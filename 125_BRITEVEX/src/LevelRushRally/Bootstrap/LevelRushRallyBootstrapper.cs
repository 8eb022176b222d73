/*
 * Registers everything the restartable LevelRushRally module needs into its container under the
 * given scope. That covers the feature controller, the scoped UI factory setup, the common
 * services and the arena entry points. It also covers the arena, challenge-succeed and
 * milestone-succeed views, notification monitoring and the top panel indication. Views are
 * registered here at module level, while the arena presenters go into each arena builder's own
 * container.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.Common.Bootstrap;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Bootstrap;
using BRITEVEX.LevelRushRally.TopPanelIndication.Bootstrap;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Viper.Extensions.Bootstrap;

namespace BRITEVEX.LevelRushRally.Bootstrap
{
    public class LevelRushRallyBootstrapper : IRestartableModuleBootstrapper
    {
        private readonly IScopedUiFactoryConfiguration _scopedUiFactory;

        public LevelRushRallyBootstrapper(IScopedUiFactoryConfiguration scopedUiFactory)
        {
            _scopedUiFactory = scopedUiFactory;
        }
        
        public void Register(string scope, ContainerBuilder builder)
        {
            // ExternallyOwned tells Autofac not to dispose the controller along with its lifetime
            // scope, so disposing it is left to whoever owns it.
            builder.RegisterType<LevelRushRallyFeatureController>().ExternallyOwned();
            
            _scopedUiFactory.ConfigureBuilder(builder);
            
            //Common
            LevelRushRallyCommonConfiguration.ConfigureFeature(builder);
            
            //Arena
            LevelRushRallyArenaConfiguration.ConfigureFeature(scope, builder);
            
            //Views
            LevelRushRallyViewConfiguration.ConfigureArenaViews(builder);
            LevelRushRallyViewConfiguration.ConfigureChallengeSucceedViews(builder);
            LevelRushRallyViewConfiguration.ConfigureMilestoneSucceedView(builder);
            
            //Monitoring
            NotificationMonitoringConfiguration.ConfigureFeature(scope, builder);
            
            //Top Panel
            LevelRushTopPanelIndicationConfiguration.ConfigureFeature(scope, builder);
        }
    }
}
