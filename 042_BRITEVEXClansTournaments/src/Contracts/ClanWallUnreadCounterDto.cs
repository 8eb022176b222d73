/*
 * Reads the clan wall unread count from a dictionary. The count arrives as a string and is kept as
 * a string, not a number.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClanWallUnreadCounterDto : IFastDeserializable
    {
        public string TotalUnreadCount;

        public void Deserialize(IDictionary<string, object> data)
        {
            TotalUnreadCount = (string) data[nameof(TotalUnreadCount)];
        }
    }
}
