/*
 * Immutable description of one wheel sector: its id, gems flag, mission id, goal limit and spin
 * limit, all set once by the constructor and exposed as read-only fields.
 */
namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Model
{
    public class SweetToothWheelBonusSectorInfo
    {
        public readonly int SectorId;
        public readonly bool Gems;
        public readonly int MissionId;
        public readonly int GoalLimit;
        public readonly int SpinLimit;

        public SweetToothWheelBonusSectorInfo(int sectorId, bool gems, int missionId, int goalLimit, int spinLimit)
        {
            SectorId = sectorId;
            Gems = gems;
            MissionId = missionId;
            GoalLimit = goalLimit;
            SpinLimit = spinLimit;
        }
    }
}
