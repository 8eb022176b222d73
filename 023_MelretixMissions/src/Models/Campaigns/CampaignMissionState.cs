/*
 * Status of one configured mission within a campaign's sequence.
 */
namespace Melretix.Missions.Models.Campaigns
{
    public class CampaignMissionState
    {
        public string Status { get; set; }

        public string MissionConfigurationId { get; set; }
    }
}
