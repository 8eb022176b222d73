/*
 * Builds the top panel indication feature with LevelRushRallyPromotionsPresenter as its root
 * presenter and ILevelRushRallyArenaContext as its context, passing the parent lifetime scope and
 * thread environment to its base builder.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Presenter;
using BRITEVEX.LevelRushRally.TopPanelIndication.Presenter;
using BRITEVEX.Viper.Extensions.Builder;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Bootstrap
{
    #region LevelRushTopPanelIndicationBuilder
    public class LevelRushTopPanelIndicationBuilder: ViperFeatureBuilder<LevelRushRallyPromotionsPresenter, ILevelRushRallyArenaContext>,
        ILevelRushTopPanelIndicationBuilder,
        IViperFeatureBuilder<NotificationMonitoringPresenter, ILevelRushRallyArenaContext>
    {
        public LevelRushTopPanelIndicationBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment) 
            : base(parentLifetimeScope, threadEnvironment)
        {
        }

        /// <summary>
        /// The feature's registrations come from ConfigureTopPanelIndication, so a dependency added
        /// there becomes available to this builder.
        /// </summary>
        protected override void Configuration(ContainerBuilder builder)
        {
            LevelRushTopPanelIndicationConfiguration.ConfigureTopPanelIndication(builder);
        }
    }
    #endregion
}
