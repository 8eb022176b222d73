/*
 * A campaign's flow type text and its per-mission sequence entries, each with a status.
 */
using Melretix.Missions.Dtos.Missions;

namespace Melretix.Missions.Dtos.Campaigns
{
    public class MissionContainerDto
    {
        public string flowType;
        public MissionSequenceContainerDto[] missionsSequenceContainer;
    }
}
