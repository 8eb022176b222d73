/*
 * Pairs a machine index in the room with the indication shown for it. Both values are fixed at
 * construction.
 */
using BRITEVEX.SocialLift.Room.Model;

namespace BRITEVEX.SocialLift.Api.Models.MachineStates
{
    public class MachineIndication
    {
        public readonly int MachineId;
        public readonly MachineIndicationType IndicationType;

        public MachineIndication(int machineId, MachineIndicationType indicationType)
        {
            MachineId = machineId;
            IndicationType = indicationType;
        }
    }
}
