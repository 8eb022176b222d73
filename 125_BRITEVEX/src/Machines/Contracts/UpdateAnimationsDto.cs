/*
 * Converts an animation update for an art engine id to and from an event dictionary, with the id
 * nested as its own dictionary. Serialize needs ArtEngineId to be set, or the nested call throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    public class UpdateAnimationsDto : IFastDeserializable, IFastSerializable
    {
        public ArtEngineIdDto ArtEngineId;
        public string Data;

        public void Deserialize(IDictionary<string, object> data)
        {
            ArtEngineId = new ArtEngineIdDto();
            ArtEngineId.Deserialize((IDictionary<string, object>)data["ArtEngineId"]);
            Data = (string)data["Data"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "ArtEngineId", ArtEngineId.Serialize() },
                { "Data", Data }
            };
        }
    }
}
