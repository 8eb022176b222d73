/*
 * Pairs a wall id with an asset id and serializes both strings into a dictionary keyed by field
 * name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class SendStatusMessageEventBusRequestDto : IFastSerializable
    {
        public string WallId;
        public string AssetId;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "WallId", WallId },
            { "AssetId", AssetId },
        };
    }
}
