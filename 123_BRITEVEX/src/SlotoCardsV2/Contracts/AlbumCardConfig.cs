/*
 * Describes one album card's id, type and star count, serialized into a dictionary keyed by field
 * name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class AlbumCardConfig : IFastSerializable
    {
        public int CardId;
        public string Type;
        public int Stars;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "CardId", CardId },
            { "Type", Type },
            { "Stars", Stars }
        };
    }
}
