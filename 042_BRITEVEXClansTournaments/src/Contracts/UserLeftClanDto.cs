/*
 * Reads, by the ClanId key, the id of the clan a user left.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class UserLeftClanDto : IFastDeserializable
    {
        public string ClanId;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            ClanId = (string) data[nameof(ClanId)];
        }
    }
}
