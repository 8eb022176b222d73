/*
 * Campaign data that DtoMapper flattens: ids fields move onto CampaignInfo, and missionsContainer
 * becomes a CampaignMissionsContainer.
 */
using Melretix.Missions.Dtos.Common;
using Melretix.Missions.Dtos.Missions;

namespace Melretix.Missions.Dtos.Campaigns
{
    public class CampaignInfoDto
    {
        public string status;
        public CampaignInfoIdDto ids;
        public LifespanDto lifespan;
        public MissionContainerDto missionsContainer;
    }
}
