/*
 * Reads the current clan id from a dictionary by the ClanId key and keeps it as a string.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class CurrentClanIdDto : IFastDeserializable
    {
        public string ClanId;

        public void Deserialize(IDictionary<string, object> data)
        {
            ClanId = (string) data[nameof(ClanId)];
        }
    }
}
