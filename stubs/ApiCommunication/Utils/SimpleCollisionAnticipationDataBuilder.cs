// Stand-in written from the program's callers: ApiCommunication.Utils.SimpleCollisionAnticipationDataBuilder is used here but
// not held by this program. The default way a feature builder puts together the anticipation events worked out by each
// anticipation config: every config's events, in config order. (Rules by which the engine may drop colliding events are not
// known here; none are dropped.)
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;

namespace ApiCommunication.Utils
{
    public class SimpleCollisionAnticipationDataBuilder : ICollisionAnticipationDataBuilder
    {
        public virtual IReadOnlyList<AnticipationEvent> Collision(IReadOnlyList<IReadOnlyList<AnticipationEvent>> allAnticipationEvents,
            IReadOnlyList<AnticipationBaseTypeConfig> configs, SpinResponseEx currentResponse) =>
            allAnticipationEvents == null
                ? new List<AnticipationEvent>()
                : allAnticipationEvents.Where(events => events != null).SelectMany(events => events).ToList();
    }
}
