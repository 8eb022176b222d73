/*
 * Round-trips a room-closed result and its machine id through a dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SocialLiftRoomClosedDto : IFastDeserializable, IFastSerializable
    {
        public int Result;
        public int MachineId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The literal keys must stay in step with Serialize below. Each value must be a boxed
            // int, or the unboxing cast throws.
            Result = (int)data["Result"];
            MachineId = (int)data["MachineId"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "Result", Result },
                { "MachineId", MachineId }
            };
        }
    }
}
