/*
 * Builds the trophies presentation tree. Build stores the given context, then uses a
 * PresentationBuilder on the parent lifetime scope and the thread environment's task scheduler to
 * create a TrophiesRootPresenter. Its container is filled by TrophiesConfiguration, which
 * registers the reward applier, the context and its view context, the root and reward presenters,
 * and then each feature module's registrations. The context is stored in a field before building
 * because the configuration callback reads it from there.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.Trophies.Api.Context;
using BRITEVEX.Trophies.Common.Bootstrapper;
using BRITEVEX.Trophies.MainPanel.Bootstrapper;
using BRITEVEX.Trophies.Notifications.Bootstrap;
using BRITEVEX.Trophies.Promotions.Bootstrapper;
using BRITEVEX.Trophies.Reward;
using BRITEVEX.Trophies.Reward.Service;
using BRITEVEX.Trophies.Widget.Bootstrapper;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.Bootstrap;


namespace BRITEVEX.Trophies.Root.Bootstrapper
{
    public class TrophiesBuilder : ITrophiesBuilder
    {
        private readonly ILifetimeScope _parentLifetimeScope;
        private readonly TaskScheduler _scheduler;
        /// <summary>
        /// Overwritten on each Build call, so the configuration callback sees whichever context was
        /// set last when it runs.
        /// </summary>
        private ITrophiesContext _context;

        public TrophiesBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(ITrophiesContext context)
        {
            _context = context;
            var rootPresenter = new PresentationBuilder(_parentLifetimeScope, _scheduler)
                .SetConfiguration(TrophiesConfiguration)
                .Build<TrophiesRootPresenter>();

            return rootPresenter;
        }

        private void TrophiesConfiguration(ContainerBuilder builder)
        {
            builder.RegisterType<TrophiesSkuRewardApplier>()
                .As<ITrophiesSkuRewardApplier>();

            // ExternallyOwned because the caller supplies the context and its view context, so
            // disposing the presenter scope leaves both alive.
            builder.RegisterInstance(_context)
                .As<ITrophiesContext>()
                .ExternallyOwned();

            builder.RegisterInstance(_context.ViewContext)
                .As<SF.Common.UI.IViewContext>()
                .ExternallyOwned();

            builder.RegisterType<TrophiesRootPresenter>();
            builder.RegisterType<TrophiesRewardPresenter>();

            // The shared Viper registrations come before the feature modules, and since Autofac
            // lets a later registration of the same service win by default, this order matters if
            // a module registers the same service again.
            ViperConfiguration.ConfigureBuilder(builder);

            // widget
            WidgetConfiguration.ConfigureBuilder(builder);
            // main panel
            MainPanelConfiguration.ConfigureBuilder(builder);
            // trophies received
            TrophiesReceivedConfiguration.ConfigureBuilder(builder);

            CommonConfiguration.Configure(builder);
            PromotionsConfiguration.ConfigureBuilder(builder);

        }
    }
}
