/*
 * Reads a game id and a message from a dictionary; both keys are required and GameId must be a
 * boxed int.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class PrecogErrorDto : IFastDeserializable
    {
        public int GameId;
        public string Message;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            GameId = (int)data["GameId"];
            Message = (string)data["Message"];
        }
    }
}
