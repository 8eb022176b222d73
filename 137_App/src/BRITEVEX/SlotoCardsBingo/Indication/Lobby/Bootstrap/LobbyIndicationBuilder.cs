/*
 * Builds an indication presentation in a child of the parent Autofac scope, with its tasks on the
 * thread environment's scheduler. Build stores the context first because the configuration
 * callback reads it. The callback registers the context's view context, the service, the time
 * source, the random generator, the loader, the interactor and the presenter. It also registers a
 * view factory that adds each view it creates to the context's container.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.SlotoCardsBingo.API.Context;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Cache;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Helper;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Interactor;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Service;
using BRITEVEX.SlotoCardsBingo.Indication.Lobby.Presenter;
using BRITEVEX.SlotoCardsBingo.Indication.Lobby.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsBingo.Indication.Lobby.Bootstrap
{
    /// <summary>
    /// Builds the lobby bingo icon's presentation, its view put into the context's container (as WidgetBuilder
    /// builds the in-machine widget's).
    /// </summary>
    public class LobbyIndicationBuilder : ILobbyIndicationBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;
        /// <summary>
        /// Set by Build and read by SetConfiguration while the scope is configured.
        /// </summary>
        private BingoIndicationContext _context;

        public LobbyIndicationBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(BingoIndicationContext indicationContext)
        {
            _context = indicationContext;
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(SetConfiguration)
                .Build<BingoLobbyIndicationPresenter>();
        }

        private void SetConfiguration(ContainerBuilder builder)
        {
            // Copied to a local, so the view factory lambda captures this container rather than
            // the field that a later Build may replace.
            var container = _context.Container;
            // ExternallyOwned keeps the scope from disposing the caller's view context when the
            // presentation ends.
            builder.RegisterInstance(_context.ViewContext).As<IViewContext>().ExternallyOwned();
            builder.RegisterType<BingoIndicationService>().As<IBingoIndicationService>();
            builder.RegisterType<DateTimeService>().As<IDateTimeService>();
            builder.RegisterType<RandomGenerator>().As<IRandomGenerator>();
            builder.RegisterType<BingoIndicationLoader>().As<IBingoIndicationLoader>();
            builder.RegisterType<BingoIndicationInteractor>().As<IBingoIndicationInteractor>();
            builder.RegisterType<BingoLobbyIndicationPresenter>();
            // Creates the view from the scope and adds it as a child of the context's container
            // node, so resolving the view also places it on screen.
            builder.Register(c =>
            {
                var view = c.CreateView<BingoLobbyIndicationView>();
                container.AddChild(view);
                return view;
            }).As<IBingoLobbyIndicationView>();
        }
    }
}
