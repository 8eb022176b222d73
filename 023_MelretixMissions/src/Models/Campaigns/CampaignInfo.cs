/*
 * A campaign with its ids flattened to top-level properties. DtoMapper always sets
 * MissionsContainer, even when the DTO had none, so it is never null after mapping.
 */
using Melretix.Missions.Models.Common;

namespace Melretix.Missions.Models.Campaigns
{
    public class CampaignInfo
    {
        public string Id { get; set; }

        public string Feature { get; set; }

        public string Name { get; set; }

        public string CampaignConfigurationId { get; set; }

        public string Status { get; set; }

        public Lifespan Lifespan { get; set; }

        public CampaignMissionsContainer MissionsContainer { get; set; }
    }
}
