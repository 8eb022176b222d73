/*
 * Holds a single machine id, which is fixed at construction.
 */
namespace BRITEVEX.PlayerProfile.Trophies.Model.Scroll
{
    public class TrophiesMachineIconModel
    {
        public readonly int MachineId;

        public TrophiesMachineIconModel(int machineId)
        {
            MachineId = machineId;
        }
    }
}
