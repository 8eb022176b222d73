/*
 * Named upper-case values for a campaign mission's status text in CampaignMissionState.Status.
 */
namespace Melretix.Missions.Models.Campaigns
{
    public static class CampaignMissionStatuses
    {
        public const string Inactive = @"INACTIVE";
        public const string Enabled = @"ENABLED";
        public const string Finished = @"FINISHED";
    }
}
