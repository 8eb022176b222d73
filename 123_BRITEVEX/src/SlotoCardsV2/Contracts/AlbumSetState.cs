/*
 * Pairs a set id with its Collected value, serialized as a two-entry dictionary keyed by field
 * name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class AlbumSetState : IFastSerializable
    {
        public int SetId;
        public int Collected;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "SetId", SetId },
            { "Collected", Collected },
        };
    }
}
