/*
 * Reads a single gameId from a dictionary; the key is required and must hold a boxed int.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class SlotGameInfoDto : IFastDeserializable
    {
        public int gameId;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            gameId = (int)data["gameId"];
        }
    }
}
