/*
 * Reads and writes a total unread count under one key; it is held as a string, so a numeric
 * payload value makes the Deserialize cast throw.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClanWallUnreadCounterDto : IFastDeserializable, IFastSerializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            TotalUnreadCount = (string)data["TotalUnreadCount"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"TotalUnreadCount", TotalUnreadCount},
            };
        }

        public string TotalUnreadCount;
    }
}
