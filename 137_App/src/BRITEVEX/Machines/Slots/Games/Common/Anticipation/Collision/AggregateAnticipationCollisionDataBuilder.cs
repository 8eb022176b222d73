// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision.AggregateAnticipationCollisionDataBuilder
// is used here but not held by this program. Puts together the anticipation events of all the anticipation configs as one
// list (config order). How the engine aggregated colliding events is not known here; all are kept.
using ApiCommunication.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision
{
    public class AggregateAnticipationCollisionDataBuilder : SimpleCollisionAnticipationDataBuilder
    {
    }
}
