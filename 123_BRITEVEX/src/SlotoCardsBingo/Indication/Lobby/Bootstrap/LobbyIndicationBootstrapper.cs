/*
 * Registers the lobby bingo indication with the Autofac builder: the indication builder behind its
 * interface, the show command as both an event bus command and its own type, and the view type.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsBingo.Indication.Lobby.Bootstrap.Command;
using BRITEVEX.SlotoCardsBingo.Indication.Lobby.View;

namespace BRITEVEX.SlotoCardsBingo.Indication.Lobby.Bootstrap
{
    public class LobbyIndicationBootstrapper
    {
        public void Load(ContainerBuilder builder)
        {
            builder.RegisterType<LobbyIndicationBuilder>().As<ILobbyIndicationBuilder>();
            builder.RegisterType<ShowBingoLobbyIndicationCommand>()
                .As<IEventBusCommand>()
                .AsSelf();
            RegisterViews(builder);
        }

        private void RegisterViews(ContainerBuilder builder)
        {
            // ExternallyOwned keeps the container from disposing the view; the view removes itself
            // from its parent when deinitialized.
            builder.RegisterType<BingoLobbyIndicationView>().ExternallyOwned();
        }
    }
}
