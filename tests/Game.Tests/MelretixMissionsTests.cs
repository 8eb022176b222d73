/*
 * Checks the missions DTO-to-model mapping without starting the program. JSON text is read into
 * DTOs with Newtonsoft, and the mapping methods from the Mapping namespace are called directly on
 * those DTOs. The tests cover field-by-field copying, status and type strings turning into enums,
 * and millisecond timestamps turning into UTC DateTimes. They also check where absent objects come
 * out as null and absent lists as empty ones.
 */
using System;
using Melretix.Missions.Dtos.Campaigns;
using Melretix.Missions.Dtos.Features;
using Melretix.Missions.Dtos.Milestones;
using Melretix.Missions.Dtos.Missions;
using Melretix.Missions.Dtos.Rewards;
using Melretix.Missions.Mapping;
using Melretix.Missions.Models.Milestones;
using Melretix.Missions.Models.Missions;
using Melretix.Missions.Models.Rewards;
using Newtonsoft.Json;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 023 Melretix.Missions: the missions server's answers, read into the part's DTOs as the API classes read
    /// them, mapped to models by DtoMapper (no services of its own: the mapper is called directly).
    /// </summary>
    public class MelretixMissionsTests
    {
        /// <summary>
        /// Every DTO in these tests is built through this single call, using Newtonsoft's default
        /// settings.
        /// </summary>
        private static T Read<T>(string json) => JsonConvert.DeserializeObject<T>(json);

        /// <summary>
        /// The Unix epoch in UTC; expected times are built from it. For example, 86400000 ms is
        /// Epoch.AddDays(1).
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void A_mission_with_its_milestones_tasks_and_rewards_maps_to_the_mission_model()
        {
            // One mission that carries every nested part: choices, a fixed lifespan from one to
            // two days after the epoch, a reward with a bundle, and a milestone with one task and
            // one threshold.
            var mission = Read<MissionInfoWrapperDto>(@"{""mission"":{
                ""status"":""MISSION_ACTIVE"",""flowType"":""SEQUENCE"",
                ""ids"":{""id"":""m1"",""feature"":""saga"",""name"":""Spin"",""missionConfigurationId"":""mc1""},
                ""choices"":[{""choice"":""machine"",""selectedValue"":""7""}],
                ""lifespan"":{""type"":""FIXED_START_END_DATE"",""userStartTsMillis"":86400000,""userEndTsMillis"":172800000},
                ""reward"":{""id"":""r1"",""status"":""CREATED"",""type"":""BONUS"",""bundleInfo"":{""id"":""b1"",""skusInfo"":[{""skuId"":3,""result"":1500.5}]}},
                ""milestones"":[{""type"":""PROGRESS_BAR"",""status"":""MILESTONE_ACTIVE"",
                    ""ids"":{""milestoneId"":""ms1"",""milestoneConfigurationId"":""msc1""},
                    ""tasks"":[{""ruleId"":""spin"",""taskId"":""t1"",""laneId"":""l1"",""status"":""TASK_IN_PROGRESS"",
                        ""goal"":{""values"":[{""propertyName"":""count"",""value"":50}]}}],
                    ""thresholds"":[{""value"":0.5,""reward"":{""id"":""r2"",""bundleInfo"":{""id"":""b2""}}}]}]}}").ConvertToMissionInfo();

            Assert.Equal(("m1", "saga", "Spin", "mc1"), (mission.Id, mission.Feature, mission.Name, mission.ConfigurationId));
            // "MISSION_ACTIVE" and "SEQUENCE" come out as enum values.
            Assert.Equal((MissionStatuses.Active, MissionFlowTypes.Sequence), (mission.Status, mission.FlowType));
            Assert.Equal(("machine", "7"), (mission.Choices[0].Name, mission.Choices[0].Value));
            // userStartTsMillis 86400000 is one day after the epoch, and userEndTsMillis 172800000
            // is two days after.
            Assert.Equal(Epoch.AddDays(1), mission.Lifespan.Start);
            Assert.Equal(Epoch.AddDays(2), mission.Lifespan.End);
            // The Kind check shows that the mapped times are UTC rather than local.
            Assert.Equal(DateTimeKind.Utc, mission.Lifespan.End.Kind);
            Assert.Equal(("r1", RewardStatuses.Created, RewardTypes.Bonus, "b1"), (mission.Reward.Id, mission.Reward.Status, mission.Reward.Type, mission.Reward.Bundle.Id));
            // skuId 3 arrives as a number, and result 1500.5 keeps its fraction as a double.
            Assert.Equal((3, 1500.5), (mission.Reward.Bundle.SkusInfo[0].SkuId, mission.Reward.Bundle.SkusInfo[0].Result));

            var milestone = Assert.Single(mission.Milestones);
            Assert.Equal(("ms1", "msc1", MilestoneTypes.ProgressBar, MilestoneStatuses.Active), (milestone.Id, milestone.ConfigurationId, milestone.Type, milestone.Status));
            // The milestone JSON has no reward, so the model's reward is null.
            Assert.Null(milestone.Reward);
            var task = Assert.Single(milestone.Tasks);
            Assert.Equal(("spin", "t1", "l1", TaskInfoStatuses.InProgress), (task.RuleId, task.TaskId, task.LaneId, task.Status));
            Assert.Equal("count", task.Goal.Values[0].PropertyName);
            // The goal value 50 comes out as a long.
            Assert.Equal(50L, task.Goal.Values[0].Value);
            Assert.Equal(0.5, milestone.Thresholds[0].Value);
            Assert.Equal("b2", milestone.Thresholds[0].Reward.Bundle.Id);
            // The threshold's bundle has no skusInfo in the JSON, yet it maps to an empty list
            // rather than null.
            Assert.Empty(milestone.Thresholds[0].Reward.Bundle.SkusInfo);

            // Each of the other answer wrappers, given only an id, maps through its own method.
            Assert.Equal("ms1", Read<MilestoneWrapperDto>(@"{""milestone"":{""ids"":{""milestoneId"":""ms1""}}}").ToMilestoneInfo().Id);
            Assert.Equal("t2", Read<MilestoneProgressDto>(@"{""tasks"":[{""taskId"":""t2""}]}").ToMilestoneProgress().Tasks[0].TaskId);
            Assert.Equal("r3", Read<CollectRewardDto>(@"{""reward"":{""id"":""r3"",""bundleInfo"":{""id"":""b3""}}}").CollectRewardToRewardInfo().Id);
            Assert.Equal("m2", Read<MissionPreviewsDto>(@"{""missions"":[{""ids"":{""id"":""m2""}}]}").ToMissionPreview().Missions[0].Id);
        }

        [Fact]
        public void A_feature_with_its_campaigns_and_boosters_maps_to_the_feature_model()
        {
            // A feature with one mission configuration, a mission preview, a campaign and a
            // booster. It has no campaign configurations, which must come out as an empty list.
            var feature = Read<FeatureInfoDto>(@"{""featureId"":""saga"",
                ""availableMissionConfigurations"":[{""id"":""mc1"",""lifespan"":{""userStartTsMillis"":0,""userEndTsMillis"":1000}}],
                ""missions"":[{""ids"":{""id"":""m1"",""missionConfigurationId"":""mc1""},""status"":""MISSION_PREVIEW""}],
                ""campaigns"":[{""status"":""CAMPAIGN_ACTIVE"",""ids"":{""id"":""c1"",""campaignConfigurationId"":""cc1""},
                    ""missionsContainer"":{""flowType"":""SEQUENCE"",""missionsSequenceContainer"":[{""missionConfigurationId"":""mc1"",""status"":""ENABLED""}]}}],
                ""boosters"":[{""id"":""x1"",""boosterStatus"":""ACTIVE"",""type"":""PROGRESS_MULTIPLIER"",""startTs"":60000,""endTs"":120000,
                    ""timeToStartMillis"":0,""timeToEndMillis"":90000,""boosterConfigurationInfo"":{""progressMultiplier"":2.5}}]}").ToFeatureInfo();

            Assert.Equal("saga", feature.FeatureId);
            // userEndTsMillis 1000 is one second after the epoch.
            Assert.Equal(Epoch.AddSeconds(1), feature.MissionConfigurations[0].Lifespan.End);
            Assert.Empty(feature.CampaignConfigurations);
            Assert.Equal(("m1", "mc1", MissionStatuses.Preview), (feature.Missions[0].Id, feature.Missions[0].MissionConfigurationId, feature.Missions[0].Status));
            // The mission JSON carries no lifespan, so the model's lifespan is null rather than a
            // default.
            Assert.Null(feature.Missions[0].Lifespan);

            var campaign = Assert.Single(feature.Campaigns);
            // Unlike the mission's status, the campaign's status and flow type stay plain strings.
            Assert.Equal(("c1", "cc1", "CAMPAIGN_ACTIVE"), (campaign.Id, campaign.CampaignConfigurationId, campaign.Status));
            Assert.Equal("SEQUENCE", campaign.MissionsContainer.FlowType);
            Assert.Equal(("mc1", "ENABLED"), (campaign.MissionsContainer.Missions[0].MissionConfigurationId, campaign.MissionsContainer.Missions[0].Status));

            var booster = Assert.Single(feature.Boosters);
            Assert.Equal(("x1", "ACTIVE", "PROGRESS_MULTIPLIER"), (booster.Id, booster.Status, booster.Type));
            // startTs 60000 and endTs 120000 are milliseconds, which is one and two minutes after
            // the epoch.
            Assert.Equal((Epoch.AddMinutes(1), Epoch.AddMinutes(2)), (booster.StartTime, booster.EndTime));
            // timeToStartMillis 0 and timeToEndMillis 90000 become TimeSpans of zero and 90
            // seconds.
            Assert.Equal((TimeSpan.Zero, TimeSpan.FromSeconds(90)), (booster.TimeToStart, booster.TimeToEnd));
            Assert.Equal(2.5, booster.BoosterConfiguration.ProgressMultiplier);
            // The booster configuration JSON has no duration, so Duration is null.
            Assert.Null(booster.BoosterConfiguration.Duration);

            // A started campaign that has only an id still gets a missions container, with a null
            // flow type and an empty mission list.
            var started = Read<StartCampaignDto>(@"{""campaign"":{""ids"":{""id"":""c2""}}}").ToStartCampaignInfo();
            Assert.Equal("c2", started.Id);
            Assert.Null(started.MissionsContainer.FlowType);
            Assert.Empty(started.MissionsContainer.Missions);
        }

        [Fact]
        public void A_reward_without_a_bundle_maps_with_no_bundle()
        {
            // With no bundleInfo at all, Bundle is null, whereas a bundle that lacks skusInfo gets
            // an empty list.
            var collected = Read<CollectRewardDto>(@"{""reward"":{""id"":""r3"",""status"":""CREATED"",""type"":""BONUS""}}").CollectRewardToRewardInfo();

            Assert.Equal(("r3", RewardStatuses.Created), (collected.Id, collected.Status));
            Assert.Null(collected.Bundle);
        }

        [Fact]
        public void Missing_answers_map_to_null_and_missing_lists_to_empty_ones()
        {
            // A null DTO maps to null without throwing.
            Assert.Null(((FeatureInfoDto)null).ToFeatureInfo());
            // A wrapper whose inner object is absent maps to null. A progress DTO with no tasks,
            // however, maps to an object with an empty task list.
            Assert.Null(new MissionInfoWrapperDto().ConvertToMissionInfo());
            Assert.Null(new MilestoneWrapperDto().ToMilestoneInfo());
            Assert.Null(new CollectRewardDto().CollectRewardToRewardInfo());
            Assert.Null(new StartCampaignDto().ToStartCampaignInfo());
            Assert.Empty(new MilestoneProgressDto().ToMilestoneProgress().Tasks);
            // A feature DTO with nothing set maps to a feature whose lists are all empty.
            var bare = new FeatureInfoDto().ToFeatureInfo();
            Assert.Empty(bare.Missions);
            Assert.Empty(bare.Campaigns);
            Assert.Empty(bare.Boosters);
        }
    }
}
