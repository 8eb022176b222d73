/*
 * Flow type and the mission states in order; Missions is empty, never null, after mapping.
 */
namespace Melretix.Missions.Models.Campaigns
{
    public class CampaignMissionsContainer
    {
        public string FlowType { get; set; }

        public CampaignMissionState[] Missions { get; set; }
    }
}
