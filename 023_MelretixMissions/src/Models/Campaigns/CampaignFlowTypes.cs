/*
 * Named value for a campaign missions container's flow type text.
 */
namespace Melretix.Missions.Models.Campaigns
{
    public static class CampaignFlowTypes
    {
        public const string Sequence = @"SEQUENCE";
    }
}
