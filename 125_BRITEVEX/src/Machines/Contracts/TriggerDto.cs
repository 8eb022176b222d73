/*
 * Converts an animation trigger to and from an event dictionary, with the art engine id stored as
 * a nested dictionary. Serialize calls Identifier.Serialize, so Identifier must be set first,
 * either directly or by Deserialize.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    public class TriggerDto : IFastDeserializable, IFastSerializable
    {
        public ArtEngineIdDto Identifier;
        public string Trigger;

        public void Deserialize(IDictionary<string, object> data)
        {
            Identifier = new ArtEngineIdDto();
            Identifier.Deserialize((IDictionary<string, object>)data["Identifier"]);
            Trigger = (string)data["Trigger"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "Identifier", Identifier.Serialize() },
                { "Trigger", Trigger }
            };
        }
    }
}
