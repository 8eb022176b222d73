/*
 * Parameters carrying a BoardId, written for EventBus serialization as a one-entry dictionary
 * keyed by the field name "BoardId".
 */
using System.Collections.Generic;
using EventBus.Events;
using EventBus.Events.Data;

namespace BRITEVEX.SkuHandler.Contracts
{
    public class OpenPachinkoParameters : IFastSerializable
    {
        public string BoardId;
        
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(BoardId), BoardId}
            };
        }
    }
}
