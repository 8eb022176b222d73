/*
 * Holds an album id and its set configurations. Serializing turns each set into its own
 * dictionary, so a null Sets array or entry throws.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class AlbumConfigResponse : IFastSerializable
    {
        public int AlbumId;
        public AlbumSetConfig[] Sets;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "AlbumId", AlbumId },
            { "Sets", Sets.Select(f => f.Serialize()).ToArray() },
        };
    }
}
