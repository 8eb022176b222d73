/*
 * Named values for a campaign's status text in CampaignInfo.Status.
 */
namespace Melretix.Missions.Models.Campaigns
{
    public static class CampaignStatuses
    {
        public const string Active = @"CAMPAIGN_ACTIVE";
        public const string Rewarded = @"CAMPAIGN_REWARDED";
    }
}
