/*
 * Asks for clan info at a given logo size. The size is serialized as its own nested dictionary, so
 * a null size throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class ClanInfoRequestDto : IFastSerializable
    {
        public ClanLogoSizeDto ClanLogoSize;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "ClanLogoSize", ClanLogoSize.Serialize() },
        };
    }
}
