// Stand-in: machine 442's own anticipation collision data builder is not in the tree; the plain simple collision builder.
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision;

namespace BRITEVEX.Machines.Games.Game442.Slot.Anticipation
{
    public class JackpotDestinyAnticipationCollisionDataBuilder : AggregateAnticipationCollisionDataBuilder
    {
    }
}
