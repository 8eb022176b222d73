/*
 * Combines an album configuration with per-set state. Serializing nests the configuration
 * dictionary under Config and an array of set dictionaries under Sets, and it throws if either is
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class AlbumStateAndConfigResponse : IFastSerializable
    {
        public AlbumConfigResponse Config;
        public AlbumSetState[] Sets;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "Config", Config.Serialize() },
            {
                "Sets",
                Sets.Select(f => (IDictionary<string, object>)f.Serialize()).ToArray()
            },
        };
    }
}
