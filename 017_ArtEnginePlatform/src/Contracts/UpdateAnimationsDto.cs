/*
 * Sends a string payload for a given engine identifier, with the identifier nested under
 * "ArtEngineId" and the payload under "Data".
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace ArtEngine.Platform.Contracts
{
    public class UpdateAnimationsDto : IFastDeserializable, IFastSerializable
    {
        public ArtEngineIdDto ArtEngineId;

        public string Data;

        public void Deserialize(IDictionary<string, object> data)
        {
            ArtEngineId = new ArtEngineIdDto();
            ArtEngineId.Deserialize((IDictionary<string, object>)data["ArtEngineId"]);
            // Data must hold a string or null; any other value throws InvalidCastException.
            Data = (string)data["Data"];
        }

        /// <summary>
        /// ArtEngineId must be set before serializing.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"ArtEngineId", ArtEngineId.Serialize()},
                {"Data", Data}
            };
        }
    }
}
