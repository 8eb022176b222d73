using System;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Games.API.GameIcon;
using EventBus;
using EventBus.Extensions;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.View.Communication;

namespace BRITEVEX.Arena
{
    /// <summary>
    /// The lobby's arena as the features hear it on "BRITEVEX.Arena": once the lobby is shown (after sign-in, after a
    /// machine closes) the screen's state is the lobby, the arena is initialized (with its view context and the icons'
    /// view model builder, as 098 and 128 read it, and without data, as 082, SkuMania and SlotoHeroes read it), then
    /// ready ("ArenaReady"), and its components are started at the lobby's destination (ArenaComponents); when a machine
    /// opens from the lobby the arena completes and stops, and its components are stopped.
    /// </summary>
    public static class ArenaLobby
    {
        public const string Topic = "BRITEVEX.Arena";

        public static void Show(IEventBusService bus, ObservableViewContext screen, IViewContext arena, IGameIconViewModelBuilder icons,
            ArenaComponents components, ArenaDestination destination)
        {
            screen.ViewContextApplicationState = ApplicationState.Lobby;
            bus.Publish(Topic, "FaceliftArenaInitialized", Tuple.Create(arena, icons));
            bus.PublishSimple(Topic, "FaceliftArenaInitialized");
            bus.PublishSimple(Topic, "ArenaReady");
            components.Start(arena, destination);
        }

        public static void Stop(IEventBusService bus, ArenaComponents components)
        {
            bus.PublishSimple(Topic, "ArenaComplete");
            bus.PublishSimple(Topic, "FaceliftArenaStopped");
            components.Stop();
        }
    }
}
