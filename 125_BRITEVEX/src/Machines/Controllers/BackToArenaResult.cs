/*
 * Holds the outcome of a controller step: an arena destination and room, plus a free-spins count,
 * all set once in the constructor.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.Contracts.Arena;

namespace BRITEVEX.Machines.Controllers
{
    public class BackToArenaResult : ResultBase
    {
        public readonly ArenaDestination Destination;
        public readonly ArenaRoom Room;
        /// <summary>
        /// Unlike the two readonly fields, this count stays writable after construction.
        /// </summary>
        public int FreeSpinsCount;

        public BackToArenaResult(ControllerBase controller, ArenaDestination destination, ArenaRoom room, int freeSpinsCount) : base(controller)
        {
            Destination = destination;
            Room = room;
            FreeSpinsCount = freeSpinsCount;
        }
    }
}
