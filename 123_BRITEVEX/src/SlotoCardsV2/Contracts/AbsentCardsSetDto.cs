/*
 * Holds one set's id, name and absent card ids, and serializes them into a dictionary keyed by
 * field name. The id array itself is stored there.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class AbsentCardsSetDto : IFastSerializable
    {
        public int SetId;
        public string SetName;
        public int[] AbsentCardIds;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "SetId", SetId },
            { "SetName", SetName },
            { "AbsentCardIds", AbsentCardIds },
        };
    }
}
