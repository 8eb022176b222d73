// Stand-in for the framework's controller event (BRITEVEX.EventBusExtensions.Events.OpenArenaEvent): a controller asks
// the controllers above it to open the arena at a destination.
using BRITEVEX.Contracts.Arena;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.EventBusExtensions.Events
{
    public class OpenArenaEvent : IEvent
    {
        /// <summary>Opens the arena where it was left.</summary>
        public static readonly OpenArenaEvent Default = new OpenArenaEvent(ArenaDestination.None);

        public OpenArenaEvent(ArenaDestination destination)
        {
            Destination = destination;
        }

        public ArenaDestination Destination { get; }
    }
}
