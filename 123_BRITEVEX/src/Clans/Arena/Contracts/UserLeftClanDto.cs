/*
 * Carries the id of a clan the user left in both directions, reading and writing it under the same
 * "ClanId" key so a round trip keeps the value.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class UserLeftClanDto : IFastDeserializable, IFastSerializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            ClanId = (string)data["ClanId"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"ClanId", ClanId},
            };
        }

        public string ClanId;
    }
}
