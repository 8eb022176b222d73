// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision.AggregateAnticipationCollisionDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision
{
    public partial class AggregateAnticipationCollisionDataBuilder
    {
    }
}
