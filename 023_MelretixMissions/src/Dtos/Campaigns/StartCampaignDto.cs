/*
 * Wrapper holding one campaign; DtoMapper returns null when campaign is null.
 */
namespace Melretix.Missions.Dtos.Campaigns
{
    public class StartCampaignDto
    {
        public CampaignInfoDto campaign;
    }
}
