/*
 * Builds the payload for a mascot status request from a clan id and a cache token, storing each
 * under its field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class GetMascotStatusRequestDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"ClanId", ClanId},
                {"CacheToken", CacheToken},
            };
        }

        public string ClanId;
        public string CacheToken;
    }
}
