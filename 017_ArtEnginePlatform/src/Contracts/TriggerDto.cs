/*
 * Pairs an engine identifier with a trigger name; the identifier travels as a nested dictionary
 * under "Identifier".
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace ArtEngine.Platform.Contracts
{
    public class TriggerDto : IFastDeserializable, IFastSerializable
    {
        public ArtEngineIdDto Identifier;
        public string Trigger;

        public void Deserialize(IDictionary<string, object> data)
        {
            Identifier = new ArtEngineIdDto();
            // A missing key throws KeyNotFoundException, and a value that is not a dictionary
            // throws InvalidCastException.
            Identifier.Deserialize((IDictionary<string, object>)data["Identifier"]);
            Trigger = (string)data["Trigger"];
        }

        /// <summary>
        /// Identifier must be set, by Deserialize or directly, before this is called.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"Identifier", Identifier.Serialize()},
                {"Trigger", Trigger}
            };
        }
    }
}
