/*
 * Request payload for clan info. It serializes the requested logo size as a nested dictionary
 * under the ClanLogoSize key.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClanInfoRequestDto : IFastSerializable
    {
        public ClanLogoSizeDto ClanLogoSize;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(ClanLogoSize), ClanLogoSize.Serialize()}
            };
        }
    }
}
