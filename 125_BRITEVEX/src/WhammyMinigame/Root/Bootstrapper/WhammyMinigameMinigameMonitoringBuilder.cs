/*
 * Builds the presentation root for monitoring. It stores the given context, then creates a
 * PresentationBuilder over the parent lifetime scope and the thread environment's task scheduler.
 * The builder is configured with ConfigureMonitoringBuilder and built around
 * WhammyMinigameMonitoringRootPresenter.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.Viper;
using BRITEVEX.WhammyMinigame.Api.Context;

namespace BRITEVEX.WhammyMinigame.Root.Bootstrapper
{
    public class WhammyMinigameMinigameMonitoringBuilder : IWhammyMinigameMonitoringBuilder
    {
        private IWhammyMinigameMonitoringContext _context;

        private readonly ILifetimeScope _parentLifetimeScope;
        private readonly System.Threading.Tasks.TaskScheduler _scheduler;

        public WhammyMinigameMinigameMonitoringBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(IWhammyMinigameMonitoringContext context)
        {
            _context = context;

            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                .SetConfiguration(builder =>
                {
                    // The lambda reads the _context field rather than the parameter, so it uses
                    // whatever context the last Build call stored.
                    WhammyMinigameConfiguration.ConfigureMonitoringBuilder(builder, _context);
                })
                .Build<WhammyMinigameMonitoringRootPresenter>();
        }
    }
}
