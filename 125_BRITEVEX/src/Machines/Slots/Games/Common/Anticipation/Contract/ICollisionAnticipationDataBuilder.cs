using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Networking.Model;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract
{
    /// <summary>
    /// Merges anticipation events of several game fields into one list, resolving reels whose stop
    /// times collide across windows; configs line up with the outer list by index.
    /// </summary>
    public interface ICollisionAnticipationDataBuilder
    {
        /// <summary>
        /// Collision for reels in different windows
        /// </summary>
        /// <returns>Return anticipation event with reel stop time collision in different windows</returns>
        IReadOnlyList<AnticipationEvent> Collision(
            IReadOnlyList<IReadOnlyList<AnticipationEvent>> allAnticipationEvents,
            IReadOnlyList<AnticipationBaseTypeConfig> configs,
            SpinResponseEx currentResponse);
    }
}
