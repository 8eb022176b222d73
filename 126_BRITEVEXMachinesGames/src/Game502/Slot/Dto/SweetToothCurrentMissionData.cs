/*
 * Mission parameters: numeric mission id, goal and spin limits, a gems flag and an integer game
 * id.
 */
namespace BRITEVEX.Machines.Games.Game502.Slot.Dto
{
    public class SweetToothCurrentMissionData : global::SF.Common.Dto.IDto
    {
        public double missionId;

        public double goalLimit;

        public double spinLimit;

        public bool gems;

        public int gameId;
    }
}
