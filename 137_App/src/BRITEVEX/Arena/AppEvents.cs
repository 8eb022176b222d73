using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Events;
using Core.Events;

namespace BRITEVEX.Arena
{
    /// <summary>
    /// The app's lifecycle events as the parts take them (IAppEvents): the game's own events of the app going to the
    /// background and coming back, which the launcher activity raises.
    /// </summary>
    public class AppEvents : IAppEvents
    {
        private readonly SlotomaniaGame _game;

        public AppEvents(Monosyne.Game game)
        {
            _game = (SlotomaniaGame)game;
        }

        public IEventSource AppPausedEvent => _game.EventAggregator.AppPaused;

        public IEventSource AppResumedEvent => _game.EventAggregator.AppResumed;
    }

    public class AppEventsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AppEvents>().As<IAppEvents>().SingleInstance();
        }
    }
}
