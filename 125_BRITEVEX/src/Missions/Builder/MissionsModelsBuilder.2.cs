/*
 * Turns mission service data into client models. BuildMilestone validates the progress DTO, maps
 * it to the shared milestone model, validates that model too, and builds one task model per task.
 * BuildProgressUpdate validates a pushed message, parses its userState JSON and reads the value
 * and spins entries. Any failed check logs at info level and returns the matching Empty model
 * instead of throwing. Task goals are read by property name, and a missing or unparseable goal
 * becomes 0, or an empty asset key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Melretix.Missions.Dtos.Milestones;
using Melretix.Missions.Mapping;
using Melretix.Missions.Models.Milestones;
using SF.Common.Utils;
using BRITEVEX.Missions.API.Models;
using BRITEVEX.Missions.Dto;
using BRITEVEX.Missions.Validator;
using System.Globalization;
using System.Linq;
using XLog;

namespace BRITEVEX.Missions.Builder
{
    internal class MissionsModelsBuilder : IMissionsModelsBuilder
    {
        #region Fields
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MissionsModelsBuilder));

        /// <summary>
        /// Property names are matched with ==, so case and spelling must match the server data
        /// exactly.
        /// </summary>
        private const string ValuePropertyName = "value";
        private const string ThresholdPropertyName = "threshold";
        private const string SpinsPropertyName = "spins";
        private const string LinePropertyName = "line";
        private const string RowPropertyName = "row";
        private const string AssetKeyPropertyName = "assetKey";

        private readonly IMissionsDataValidator _validator;
        #endregion

        #region Constructor
        public MissionsModelsBuilder(IMissionsDataValidator validator)
        {
            _validator = validator;
        }
        #endregion

        #region Progress Building
        public MilestoneProgressModel BuildMilestone(MilestoneProgressDto dto)
        {
            if (!_validator.Validate(dto))
            {
                Log.Info("Not correct milestone progress dto.");
                return MilestoneProgressModel.Empty;
            }

            MilestoneProgress progressModel = dto.ToMilestoneProgress();
            if (!_validator.ValidateInfraProgressModel(progressModel))
            {
                Log.Info("Not correct infra model.");
                return MilestoneProgressModel.Empty;
            }

            // Select keeps the task order, and each task goes through BuildTask.
            return new MilestoneProgressModel(progressModel.Tasks.Select(BuildTask).ToArray());
        }

        public RuleProgressModel BuildProgressUpdate(RuleProgressMessageDto message)
        {
            if (!_validator.ValidateProgressMessage(message))
            {
                Log.Info("Message is null or empty.");
                return RuleProgressModel.Empty;
            }

            // userState is a JSON string inside the message; it is parsed here into named entries.
            var progressModel = JsonConvert.DeserializeObject<RuleStateInfoDto>(message.userState);

            if (!_validator.ValidateProgressUserState(progressModel))
            {
                Log.Info("State is not correct.");
                return RuleProgressModel.Empty;
            }

            // If a name repeats, the first matching entry wins, and a missing entry gives 0.0.
            // Unlike BuildRuleModel, this path does not round tiny values to zero.
            double valueSpinTime = progressModel.entries.FirstOrDefault(e => e.propertyName == ValuePropertyName)?.value ?? 0.0;
            double spinsCount = progressModel.entries.FirstOrDefault(e => e.propertyName == SpinsPropertyName)?.value ?? 0.0;

            // Completion and lane come from the message itself, not from the parsed state.
            return new RuleProgressModel(message.ruleId, valueSpinTime, spinsCount, message.goalAchieved, message.laneId);
        }
        #endregion Progress Building

        #region Private Methods
        private TaskInfoModel BuildTask(TaskInfo infraTask)
        {
            // State is used only if it is a JObject. Any other type, or missing entries, gives
            // RuleProgressModel.Empty through BuildRuleModel. Completion is passed as false
            // whatever the task status.
            var ruleModel = BuildRuleModel((infraTask.State as JObject)?.ToObject<RuleStateInfoDto>()?.entries, 
                infraTask.RuleId, false, infraTask.LaneId);
            
            // Each goal property is looked up on its own, so a goal that lacks some of them still
            // builds, with those fields at 0.
            var goalValue = GetTaskGoalValue(infraTask.Goal, ValuePropertyName);
            var taskThreshold = GetTaskGoalValue(infraTask.Goal, ThresholdPropertyName);
            var taskLine = GetTaskGoalValue(infraTask.Goal, LinePropertyName);
            var taskRow = GetTaskGoalValue(infraTask.Goal, RowPropertyName);
            var taskSpins = GetTaskGoalValue(infraTask.Goal, SpinsPropertyName);
            var taskAssetKey = GetTaskAssetKey(infraTask.Goal);

            return new TaskInfoModel
            {
                RuleId = infraTask.RuleId,
                Goal = infraTask.Goal,
                LaneId = infraTask.LaneId,
                ProgressModel = ruleModel,
                Status = infraTask.Status,
                TaskId = infraTask.TaskId,
                State = infraTask.State,
                GoalValue = goalValue,
                AssetKey = taskAssetKey,
                Threshold = taskThreshold,
                Line = taskLine,
                Row = taskRow,
                Spins = taskSpins
            };
        }

        /// <summary>
        /// Converts the stored value to invariant text, then parses it. An int 2 becomes "2" and
        /// then 2.0. Text that is not a number throws, is logged as a warning and gives 0, and a
        /// null value becomes empty text and also ends as 0.
        /// </summary>
        private double GetTaskGoalValue(Goal goal, string propertyName)
        {
            var goalValueModel = goal.Values.FirstOrDefault(v => v.PropertyName == propertyName);
            if (goalValueModel == null)
            {
                return 0d;
            }

            try
            {
                // Text and parsing both use the invariant culture, so "1.5" reads the same on
                // every device.
                return double.Parse(System.Convert.ToString(goalValueModel.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            catch (System.Exception)
            {
                Log.Warn("Can't parse value for goal");
                return 0d;
            }
        }

        /// <summary>
        /// A missing assetKey entry gives an empty string; otherwise the value's own ToString is
        /// used.
        /// </summary>
        private string GetTaskAssetKey(Goal goal)
        {
            var goalValueModel = goal.Values.FirstOrDefault(v => v.PropertyName == AssetKeyPropertyName);
            if (goalValueModel == null)
            {
                return string.Empty;
            }

            return goalValueModel.Value.ToString();
        }

        private RuleProgressModel BuildRuleModel(RuleGoalInfoDto[] dtos, string ruleId, bool isComplete, string laneID)
        {
            // Null or empty entries give the Empty model, not a model with zero counts.
            if (dtos == null || dtos.Length == 0)
            {
                return RuleProgressModel.Empty;
            }

            double valueSpinTime = dtos.FirstOrDefault(dto => dto.propertyName == ValuePropertyName)?.value ?? 0.0;
            // Values that IsInsignificant accepts at tolerance 0.01 become exactly 0, and spins
            // are treated the same way below.
            valueSpinTime = valueSpinTime.IsInsignificant(0.01) ? 0 : valueSpinTime;

            var spinsCount = dtos.FirstOrDefault(dto => dto.propertyName == SpinsPropertyName)?.value ?? 0.0;
            spinsCount = spinsCount.IsInsignificant(0.01) ? 0 : spinsCount;

            return new RuleProgressModel(ruleId, valueSpinTime, spinsCount, isComplete, laneID);
        }
        #endregion Private Methods
    }
}
