/*
 * Round-trips a room-open request between fields and a dictionary, using the same two keys in both
 * directions.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SocialLiftOpenRoomDto : IFastDeserializable, IFastSerializable
    {
        public string LaunchSource;
        public int MachineId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Keys come from nameof, so renaming a field changes the wire key. The (int) unbox
            // needs a boxed int exactly; a boxed long throws InvalidCastException.
            LaunchSource = (string)data[nameof(LaunchSource)];
            MachineId = (int)data[nameof(MachineId)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { nameof(LaunchSource), LaunchSource },
                { nameof(MachineId), MachineId } 
            };
        }
    }
}
