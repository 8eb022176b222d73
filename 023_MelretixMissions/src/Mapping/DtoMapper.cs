/*
 * Converts the public-field DTO classes into the property-based model classes. Each public
 * extension method handles one response shape and returns null when its input or wrapped payload
 * is null. Nested parts go to private helpers that mostly follow the same rule: null in, null out.
 * Arrays go through Map, so every array property set here is non-null, although elements can be
 * null. Millisecond timestamps become UTC DateTime values counted from the Unix epoch, and
 * millisecond spans become TimeSpan values; no state is kept between calls.
 */
using System;
using System.Linq;
using Melretix.Missions.Dtos.Boosters;
using Melretix.Missions.Dtos.Campaigns;
using Melretix.Missions.Dtos.Common;
using Melretix.Missions.Dtos.Features;
using Melretix.Missions.Dtos.Milestones;
using Melretix.Missions.Dtos.Missions;
using Melretix.Missions.Dtos.Rewards;
using Melretix.Missions.Models.Boosters;
using Melretix.Missions.Models.Campaigns;
using Melretix.Missions.Models.Common;
using Melretix.Missions.Models.Features;
using Melretix.Missions.Models.Milestones;
using Melretix.Missions.Models.Missions;
using Melretix.Missions.Models.Rewards;
using LifestyleInfo = Melretix.Missions.Models.Common.Lifespan;

namespace Melretix.Missions.Mapping
{
    public static class DtoMapper
    {
        /// <summary>
        /// Maps each of the five arrays independently, so a missing array becomes empty without
        /// affecting the others.
        /// </summary>
        public static FeatureInfo ToFeatureInfo(this FeatureInfoDto featureInfoDto)
        {
            if (featureInfoDto == null)
                return null;

            return new FeatureInfo
            {
                FeatureId               = featureInfoDto.featureId,
                MissionConfigurations   = featureInfoDto.availableMissionConfigurations.Map(ToConfigurationModel),
                CampaignConfigurations  = featureInfoDto.availableCampaignConfigurations.Map(ToConfigurationModel),
                Missions                = featureInfoDto.missions.Map(ToMissionShortInfo),
                Campaigns               = featureInfoDto.campaigns.Map(ToCampaignInfo),
                Boosters                = featureInfoDto.boosters.Map(ToBoosterInfo)
            };
        }

        /// <summary>
        /// Each element is a bare MissionInfoDto, so Map binds to the private ConvertToMissionInfo
        /// overload, which expects each element to be non-null.
        /// </summary>
        public static MissionPreview ToMissionPreview(this MissionPreviewsDto missionPreviewsDto)
        {
            if (missionPreviewsDto == null)
                return null;

            return new MissionPreview
            {
                Missions = missionPreviewsDto.missions.Map(ConvertToMissionInfo)
            };
        }

        /// <summary>
        /// Unwraps mission and passes it to the private overload of the same name; null at either
        /// level returns null.
        /// </summary>
        public static MissionInfo ConvertToMissionInfo(this MissionInfoWrapperDto missionInfoWrapperDto)
        {
            if (missionInfoWrapperDto?.mission == null)
                return null;

            return ConvertToMissionInfo(missionInfoWrapperDto.mission);
        }

        /// <summary>
        /// ConvertToMilestoneInfo does no null check of its own, so this guard keeps a missing
        /// milestone from reaching it.
        /// </summary>
        public static MilestoneInfo ToMilestoneInfo(this MilestoneWrapperDto milestoneWrapperDto)
        {
            if (milestoneWrapperDto?.milestone == null)
                return null;

            return ConvertToMilestoneInfo(milestoneWrapperDto.milestone);
        }

        /// <summary>
        /// The ?. operator sends both a null wrapper and a null reward to the null return.
        /// </summary>
        public static RewardInfo CollectRewardToRewardInfo(this CollectRewardDto collectRewardDto)
        {
            if (collectRewardDto?.reward != null)
                return ToRewardInfo(collectRewardDto.reward);

            return null;
        }

        public static CampaignInfo ToStartCampaignInfo(this StartCampaignDto startCampaignDto)
        {
            if (startCampaignDto?.campaign != null)
                return ToCampaignInfo(startCampaignDto.campaign);

            return null;
        }

        /// <summary>
        /// Expects a non-null bundle; ToRewardInfo leaves Bundle null for a reward without one
        /// rather than calling this.
        /// </summary>
        private static RewardBundle ConvertToRewardBundle(BundleInfoDto bundleInfoDto)
        {
            return new RewardBundle
            {
                Id = bundleInfoDto.id,
                SkusInfo = bundleInfoDto.skusInfo.Map(el => new SkuInfo
                {
                    SkuId   = el.skuId,
                    Result  = el.result,
                    SkuData = el.skuData
                })
            };
        }

        /// <summary>
        /// Only tasks are carried over. ToTaskInfo keeps null elements as null, so Tasks has the
        /// same length as the DTO's array.
        /// </summary>
        public static MilestoneProgress ToMilestoneProgress(this MilestoneProgressDto milestoneProgressDto)
        {
            if (milestoneProgressDto == null)
                return null;

            return new MilestoneProgress
            {
                Tasks = milestoneProgressDto.tasks.Map(ToTaskInfo)
            };
        }

        /// <summary>
        /// Expects a non-null milestone: its only callers are ToMilestoneInfo, after its guard, and
        /// Map over a mission's milestones. A missing ids block leaves Id and ConfigurationId null
        /// instead of throwing.
        /// </summary>
        private static MilestoneInfo ConvertToMilestoneInfo(MilestoneDto milestoneDto)
        {
            return new MilestoneInfo
            {
                Id              = milestoneDto.ids?.milestoneId,
                Type            = milestoneDto.type,
                Status          = milestoneDto.status,
                ConfigurationId = milestoneDto.ids?.milestoneConfigurationId,
                Tasks           = milestoneDto.tasks.Map(ToTaskInfo),
                Thresholds      = milestoneDto.thresholds.Map(el => new ThresholdInfo
                {
                    Value   = el.value,
                    Reward  = ToRewardInfo(el.reward)
                }),
                Reward          = ToRewardInfo(milestoneDto.reward)
            };
        } 

        /// <summary>
        /// Expects a non-null mission. Each id uses ?., so a missing ids block leaves Id, Feature,
        /// Name and ConfigurationId null.
        /// </summary>
        private static MissionInfo ConvertToMissionInfo(MissionInfoDto missionInfoDto)
        {
            var ids = missionInfoDto.ids;

            return new MissionInfo
            {
                Id                  = ids?.id,
                Feature             = ids?.feature,
                Name                = ids?.name,
                FlowType            = missionInfoDto.flowType,
                ConfigurationId     = ids?.missionConfigurationId,
                Status              = missionInfoDto.status,
                Choices             = missionInfoDto.choices.Map(el => new Choice
                {
                    Name  = el.choice,
                    Value = el.selectedValue
                }),
                Lifespan            = ToLifespanModel(missionInfoDto.lifespan),
                Reward              = ToRewardInfo(missionInfoDto.reward),
                Milestones          = missionInfoDto.milestones.Map(ConvertToMilestoneInfo)
            };
        }

        /// <summary>
        /// Flattens ids the same way as ConvertToMissionInfo, but the configuration id goes to
        /// MissionConfigurationId, and no choices, reward or milestones are mapped.
        /// </summary>
        private static MissionShortInfo ToMissionShortInfo(this MissionShortInfoDto missionShortInfoDto)
        {
            if (missionShortInfoDto == null)
                return null;

            var ids = missionShortInfoDto.ids;

            return new MissionShortInfo
            {
                Id                          = ids?.id,
                Feature                     = ids?.feature,
                Name                        = ids?.name,
                MissionConfigurationId      = ids?.missionConfigurationId,
                Status                      = missionShortInfoDto.status,
                Lifespan                    = ToLifespanModel(missionShortInfoDto.lifespan)
            };
        }

        /// <summary>
        /// Shared by milestone mapping and progress mapping. A Goal is built only when the DTO has
        /// one, and a goal whose values array is null still yields a Goal with an empty Values.
        /// State and each Value object pass through unchanged.
        /// </summary>
        private static TaskInfo ToTaskInfo(TaskInfoDto el)
        {
            if (el == null)
                return null;

            return new TaskInfo
            {
                RuleId = el.ruleId,
                TaskId = el.taskId,
                LaneId = el.laneId,
                Status = el.status,
                State  = el.state,
                Goal   = el.goal != null ? new Goal
                {
                    Values = el.goal.values.Map(goal => new GoalValue
                    {
                        PropertyName    = goal.propertyName,
                        Value           = goal.value
                    })
                } : null
            };
        }

        /// <summary>
        /// Returns null for null input, so mission, milestone and threshold rewards can each be
        /// absent.
        /// </summary>
        private static RewardInfo ToRewardInfo(RewardDto rewardDto)
        {
            if (rewardDto == null)
                return null;

            return new RewardInfo
            {
                Id      = rewardDto.id,
                Status  = rewardDto.status,
                Type    = rewardDto.type,
                Bundle  = rewardDto.bundleInfo != null ? ConvertToRewardBundle(rewardDto.bundleInfo) : null
            };
        }

        /// <summary>
        /// Both timestamps go through JavaMsToNetDateTime, so Start and End are UTC. For example, 0
        /// gives the epoch itself and 86400000 gives one day after it.
        /// </summary>
        private static LifestyleInfo ToLifespanModel(LifespanDto lifespanDto)
        {
            if (lifespanDto == null)
                return null;

            return new LifestyleInfo
            {
                Type    = lifespanDto.type,
                Start   = JavaMsToNetDateTime(lifespanDto.userStartTsMillis),
                End     = JavaMsToNetDateTime(lifespanDto.userEndTsMillis)
            };
        }

        private static Configuration ToConfigurationModel(ConfigurationDto configurationDto)
        {
            if (configurationDto == null)
                return null;

            return new Configuration
            {
                Id          = configurationDto.id,
                Lifespan    = ToLifespanModel(configurationDto.lifespan)
            };
        }

        /// <summary>
        /// MissionsContainer is always created. When the DTO has no missionsContainer, FlowType is
        /// null and Missions is an empty array.
        /// </summary>
        private static CampaignInfo ToCampaignInfo(CampaignInfoDto campaignInfoDto)
        {
            if (campaignInfoDto == null)
                return null;

            var ids = campaignInfoDto.ids;

            return new CampaignInfo
            {
                Id                          = ids?.id,
                Feature                     = ids?.feature,
                Name                        = ids?.name,
                CampaignConfigurationId     = ids?.campaignConfigurationId,
                Status                      = campaignInfoDto.status,
                Lifespan                    = ToLifespanModel(campaignInfoDto.lifespan),
                MissionsContainer           = new CampaignMissionsContainer
                {
                    FlowType                = campaignInfoDto.missionsContainer?.flowType,
                    Missions                = (campaignInfoDto.missionsContainer?.missionsSequenceContainer).Map(ToMissionState)
                }
            };
        }

        private static CampaignMissionState ToMissionState(MissionSequenceContainerDto missionSequenceContainerDto)
        {
            if (missionSequenceContainerDto == null)
            {
                return null;
            }

            return new CampaignMissionState
            {
                Status = missionSequenceContainerDto.status,
                MissionConfigurationId = missionSequenceContainerDto.missionConfigurationId
            };
        }

        /// <summary>
        /// A null boosterConfigurationInfo leaves BoosterConfiguration null. The float
        /// progressMultiplier widens to double and keeps the float's rounding, so 1.1f becomes
        /// about 1.10000002.
        /// </summary>
        private static BoosterInfo ToBoosterInfo(BoosterDto boosterDto)
        {
            if (boosterDto == null)
                return null;

            var boosterConfiguration = boosterDto.boosterConfigurationInfo;

            return new BoosterInfo
            {
                Id                  = boosterDto.id,
                Status              = boosterDto.boosterStatus,
                StartTime           = JavaMsToNetDateTime(boosterDto.startTs),
                EndTime             = JavaMsToNetDateTime(boosterDto.endTs),
                TimeToStart         = JavaMsToNetTimeSpan(boosterDto.timeToStartMillis),
                TimeToEnd           = JavaMsToNetTimeSpan(boosterDto.timeToEndMillis),
                Type                = boosterDto.type,

                BoosterConfiguration = boosterConfiguration != null ? new BoosterConfigurationInfo
                {
                    ProgressMultiplier  = boosterConfiguration.progressMultiplier,
                    Duration            = JavaMsToNetTimeSpanNullable(boosterConfiguration.duration)
                } : null
            };
        }

        /// <summary>
        /// Adds the value to the Unix epoch in UTC, so a negative value gives a time before the
        /// epoch; for example, 1500 gives the epoch plus 1.5 seconds. AddMilliseconds throws
        /// ArgumentOutOfRangeException when the result falls outside DateTime's range.
        /// </summary>
        private static DateTime JavaMsToNetDateTime(long unixTimeMillis)
        {
            var dateTimeMin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return dateTimeMin.AddMilliseconds(unixTimeMillis);
        }

        /// <summary>
        /// Keeps an absent duration as null instead of turning it into a zero TimeSpan.
        /// </summary>
        private static TimeSpan? JavaMsToNetTimeSpanNullable(long? ms)
        {
            if (!ms.HasValue)
                return null;

            return JavaMsToNetTimeSpan(ms.Value);
        }

        /// <summary>
        /// For example, 90000 gives 1 minute 30 seconds; FromMilliseconds throws OverflowException
        /// for values beyond TimeSpan's range.
        /// </summary>
        private static TimeSpan JavaMsToNetTimeSpan(long ms)
        {
            return TimeSpan.FromMilliseconds(ms);
        }

        /// <summary>
        /// Returns an empty array for a null source, and otherwise one output per input in the same
        /// order. Null elements reach mapper unchanged, so each mapper decides what a null element
        /// becomes.
        /// </summary>
        private static TU[] Map<T, TU>(this T[] source, Func<T, TU> mapper)
        {
            return source != null ? source.Select(mapper).ToArray() : Array.Empty<TU>();
        }
    }
}
