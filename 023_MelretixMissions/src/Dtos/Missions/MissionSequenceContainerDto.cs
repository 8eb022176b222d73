/*
 * One mission slot in a campaign sequence: its configuration id and its status.
 */
namespace Melretix.Missions.Dtos.Missions
{
    public class MissionSequenceContainerDto
    {
        public string missionConfigurationId;
        public string status;
    }
}
