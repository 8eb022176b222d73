/*
 * Holds the single mission flow type code as a string constant.
 */
namespace Melretix.Missions.Models.Missions
{
    public static class MissionFlowTypes
    {
        public const string Sequence = "SEQUENCE";
    }
}
