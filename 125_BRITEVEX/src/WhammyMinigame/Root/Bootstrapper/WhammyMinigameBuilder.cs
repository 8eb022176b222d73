/*
 * Builds a Whammy minigame presentation that finishes with a boolean result. Each Build call
 * stores the given context in a field, then creates a presentation builder from the parent
 * lifetime scope and the thread environment's task scheduler. The configuration step reads that
 * stored context, and the game starter presenter becomes the root whose result is returned.
 */
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.WhammyMinigame.Api.Context;
using BRITEVEX.WhammyMinigame.Game.MainScreen.Presenter;
using BRITEVEX.Viper;
using Monosyne.Threading;

namespace BRITEVEX.WhammyMinigame.Root.Bootstrapper
{
    public class WhammyMinigameBuilder : IWhammyMinigameBuilder
    {
        private readonly ILifetimeScope _parentLifetimeScope;
        private readonly TaskScheduler _scheduler;
        private IWhammyMinigameContext _context;

        public WhammyMinigameBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRootWithResult<bool> Build(IWhammyMinigameContext context)
        {
            _context = context;

            // The configuration lambda reads the field rather than the parameter, so if it runs
            // after a later Build call it sees the newer context.
            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                .SetConfiguration(builder => WhammyMinigameConfiguration.ConfigureBuilder(builder, _context))
                .BuildWithResult<WhammyMinigameGameStarterPresenter, bool>();
        }
    }
}
