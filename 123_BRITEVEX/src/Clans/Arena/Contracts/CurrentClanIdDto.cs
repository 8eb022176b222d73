/*
 * Serializes the current clan id as a one-entry payload dictionary; a null id is stored as a null
 * value.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class CurrentClanIdDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"ClanId", ClanId}
            };
        }

        public string ClanId;
    }
}
