/*
 * Snapshot of a story's state: current step, mission, customization counts, active rewards and
 * flames balance. Most getters check Step, Mission and MissionData for null and fall back to -1
 * for numbers and an empty string for text, so callers can read them without checks.
 * HasChoiceRestoring has no such guards and needs a non-null Step with Choices and a non-null
 * Mission.
 */
using System.Collections.Generic;

namespace BRITEVEX.Stories.Model.Service
{
    public class StoryStatusModel
    {
        public readonly int FlamesAmount;
        public readonly StoryStepModel Step;
        public readonly StoryMissionModel Mission;
        public readonly Dictionary<string, int> Customization;
        public readonly StoryRewardModel[] ActiveRewards;

        public StoryStatusModel(StoryStepModel step, StoryMissionModel mission, Dictionary<string, int> customization, StoryRewardModel[] activeRewards, int flamesAmount)
        {
            Step = step;
            Mission = mission;
            Customization = customization;
            ActiveRewards = activeRewards;
            FlamesAmount = flamesAmount;
        }

        public string GetStepId()
        {
            if (Step != null) {
                return Step.StepId;
            }

            return string.Empty;
        }

        /// <summary>
        /// A null Mission counts as not active.
        /// </summary>
        public bool IsMissionActive()
        {
            return Mission != null && Mission.Status == StoryMissionStatus.Active;
        }

        public int GetMissionProgress()
        {
            // The -1 fallback equals the progress in StoryMissionDataModel.Empty, so a caller
            // cannot tell missing mission data from the empty mission.
            if (Mission != null && Mission.MissionData != null) {
                return Mission.MissionData.Progress;
            }

            return -1;
        }

        public int GetMissionGoal()
        {
            if (Mission != null && Mission.MissionData != null) {
                return Mission.MissionData.Goal;
            }

            return -1;
        }

        /// <summary>
        /// Returns the mission data's AssetId, so the watermark comes from the mission and not from
        /// the step.
        /// </summary>
        public string GetWatermarkAsset()
        {
            if (Mission != null && Mission.MissionData != null) {
                return Mission.MissionData.AssetId;
            }

            return string.Empty;
        }
        
        public string GetMissionId()
        {
            if (Mission != null && Mission.MissionData != null) {
                return Mission.MissionData.Id;
            }

            return string.Empty;
        }

        /// <summary>
        /// True only when the step offers exactly one choice, that choice is unlocked and the
        /// mission is active; for example, a step with two unlocked choices gives false.
        /// </summary>
        public bool HasChoiceRestoring()
        {
            return Step.Choices.Length == 1 && !Step.Choices[0].Locked && Mission.Status == StoryMissionStatus.Active;
        }

        public int GetChapterIndex()
        {
            if (Step != null) {
                return Step.ChapterIndex;
            }

            return -1;
        }

        /// <summary>
        /// Chapter index and run id share the -1 fallback, so -1 also means there is no step.
        /// </summary>
        public int GetRunId()
        {
            if (Step != null) {
                return Step.RunId;
            }

            return -1;
        }
    }
}
