/*
 * All data for one feature: available mission and campaign configurations, plus existing missions,
 * campaigns and boosters. After DtoMapper.ToFeatureInfo, each array is non-null and is empty when
 * the DTO had none.
 */
using Melretix.Missions.Models.Boosters;
using Melretix.Missions.Models.Campaigns;
using Melretix.Missions.Models.Common;
using Melretix.Missions.Models.Missions;

namespace Melretix.Missions.Models.Features
{
    public class FeatureInfo
    {
        public string FeatureId { get; set; }

        public Configuration[] MissionConfigurations { get; set; }

        public Configuration[] CampaignConfigurations { get; set; }

        public MissionShortInfo[] Missions { get; set; }

        public CampaignInfo[] Campaigns { get; set; }

        public BoosterInfo[] Boosters { get; set; }
    }
}
