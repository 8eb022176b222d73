/*
 * Builds an unread-counter request for one wall and a set of channels; the dictionary holds a
 * reference to the same Channels array.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class WallGetUnreadCounterRequestDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"WallId", WallId}, 
                {"Channels", Channels}
            };
        }
        
        public string WallId;
        public string[] Channels;
    }
}
