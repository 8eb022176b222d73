/*
 * Incoming request payload: Deserialize reads one machine id from the dictionary, keyed by the
 * field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class GetRoomStateDto : IFastDeserializable
    {
        public int MachineId;

        public void Deserialize(IDictionary<string, object> data)
        {
            MachineId = (int) data[nameof(MachineId)];
        }
    }
}
