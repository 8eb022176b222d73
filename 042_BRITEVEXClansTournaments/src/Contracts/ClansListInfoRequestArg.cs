/*
 * Request argument listing the clan ids to fetch. The array is put into the dictionary as is,
 * under the ClanIds key.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClansListInfoRequestArg : IFastSerializable
    {
        public string[] ClanIds;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {nameof(ClanIds), ClanIds},
            };
        }
    }
}
