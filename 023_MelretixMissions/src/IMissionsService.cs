/*
 * Contract for the missions service calls. Each call is asynchronous, takes a feature id first and
 * a cancellation token last, and returns one of the model types that DtoMapper builds.
 * GetFeatureInfoAsync returns a whole feature's configurations, missions, campaigns and boosters.
 * The other methods act on one campaign configuration, mission, milestone or reward within that
 * feature.
 */
using System.Threading;
using System.Threading.Tasks;
using Melretix.Missions.Models.Campaigns;
using Melretix.Missions.Models.Features;
using Melretix.Missions.Models.Milestones;
using Melretix.Missions.Models.Missions;
using Melretix.Missions.Models.Rewards;

namespace Melretix.Missions
{
    public interface IMissionsService
    {
        Task<FeatureInfo> GetFeatureInfoAsync(string featureId, CancellationToken cancellationToken);

        Task<CampaignInfo> StartCampaignAsync(string featureId, string campaignConfigurationId, CancellationToken cancellationToken);

        Task<MissionPreview> CreateMissionPreviewAsync(string featureId, string missionConfigurationId, CancellationToken cancellationToken);

        Task<MissionInfo> GetMissionInfoAsync(string featureId, string missionId, CancellationToken cancellationToken);

        /// <summary>
        /// Takes a preview id, while the milestone, reward and mission-info calls take a mission
        /// id.
        /// </summary>
        Task<MissionInfo> StartMissionAsync(string featureId, string missionPreviewId, CancellationToken cancellationToken);

        Task<MilestoneInfo> ActivateMilestoneAsync(string featureId, string missionId, string milestoneId, CancellationToken cancellationToken);

        Task<RewardInfo> CollectRewardAsync(string featureId, string missionId, string rewardId, CancellationToken cancellationToken);

        Task<MilestoneProgress> GetMilestoneProgressAsync(string featureId, string missionId, string milestoneId, CancellationToken cancellationToken);
    }
}
