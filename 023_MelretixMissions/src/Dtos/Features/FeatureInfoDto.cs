/*
 * All data for one feature in one object. DtoMapper.ToFeatureInfo maps each array separately and
 * turns any null array into an empty one on FeatureInfo.
 */
using Melretix.Missions.Dtos.Boosters;
using Melretix.Missions.Dtos.Campaigns;
using Melretix.Missions.Dtos.Common;
using Melretix.Missions.Dtos.Missions;

namespace Melretix.Missions.Dtos.Features
{
    public class FeatureInfoDto
    {
        public string featureId;

        public ConfigurationDto[] availableMissionConfigurations;
        public ConfigurationDto[] availableCampaignConfigurations;

        public MissionShortInfoDto[] missions;
        public CampaignInfoDto[] campaigns;
        public BoosterDto[] boosters;
    }
}
