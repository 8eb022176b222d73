using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    /// <summary>
    /// Packs the machine id of a start game request about to be sent into a one-entry dictionary
    /// under MachineId.
    /// </summary>
    public class StartGameRequestIsAboutToBeSentParams : IFastSerializable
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
