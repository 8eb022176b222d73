/*
 * Campaign identifiers that DtoMapper copies onto top-level CampaignInfo properties.
 */
namespace Melretix.Missions.Dtos.Campaigns
{
    public class CampaignInfoIdDto
    {
        public string id;
        public string feature;
        public string name;
        public string campaignConfigurationId;
    }
}
