using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    /// <summary>
    /// Packs the machine id of a failed start game request into a one-entry event dictionary under
    /// MachineId.
    /// </summary>
    public class StartGameRequestFailedParams : IFastSerializable
    {
        public int MachineId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "MachineId", MachineId }
            };
        }
    }
}
