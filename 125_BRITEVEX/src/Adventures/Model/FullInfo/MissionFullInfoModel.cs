/*
 * Immutable snapshot of one mission: identity, timing, its steps and current step, status, chapter
 * data, coin reward and power-up info. Lookup helpers scan Steps linearly and fall back to shared
 * Empty step models instead of returning null. The static Empty instance comes from the private
 * constructor and is recognised by reference in IsEmpty.
 */
using System;
using System.Linq;
using BRITEVEX.Adventures.API.Dto;
using Core.Utils;

namespace BRITEVEX.Adventures.Model.FullInfo {
    public class MissionFullInfoModel {
        public readonly long Id;
        public readonly string Name;
        public readonly DateTime FinishTime;
        public readonly long TimeTotal;
        public readonly CurrentStepModel CurrentStep;
        public readonly StepModel[] Steps;
        public readonly MissionStatus Status;
        public readonly bool HasNextChapter;
        public readonly bool HasChapters;
        public readonly double CoinsReward;
        public readonly PowerUpModel PowerUpInfo;
        public readonly string MissionUid;
        public readonly int ChapterId;
        public readonly int Priority;

        public MissionFullInfoModel(long id, string name, DateTime finishTime, long timeTotal, CurrentStepModel currentStep, StepModel[] steps, MissionStatus status, bool hasNextChapter, bool hasChapters, double coinsReward, PowerUpModel powerUpInfo, string missionUid, int chapterId, int priority) {
            Id = id;
            Name = name;
            FinishTime = finishTime;
            TimeTotal = timeTotal;
            CurrentStep = currentStep;
            Steps = steps;
            Status = status;
            HasNextChapter = hasNextChapter;
            HasChapters = hasChapters;
            CoinsReward = coinsReward;
            PowerUpInfo = powerUpInfo;
            MissionUid = missionUid;
            ChapterId = chapterId;
            Priority = priority;
        }

        /// <summary>
        /// Defaults for Empty: CurrentStep, Steps, PowerUpInfo and MissionUid get empty sentinels,
        /// Status is Hidden and Priority is -1.
        /// </summary>
        private MissionFullInfoModel() {
            FinishTime = DateTime.MinValue;
            CurrentStep = CurrentStepModel.Empty;
            Steps = Array<StepModel>.Empty;
            Status = MissionStatus.Hidden;
            PowerUpInfo = PowerUpModel.Empty;
            MissionUid = String.Empty;
            ChapterId = 0;
            Priority = -1;
        }

        public bool IsCurrentStep(long stepId) {
            return CurrentStep.Id == stepId;
        }

        /// <summary>
        /// Only the step whose id equals the current step's id decides the result. It is true when
        /// that step has Machine type and its machine id matches, and false when no step matches.
        /// The cast assumes that Machine-type steps are MachineStepModel instances.
        /// </summary>
        public bool IsCurrentStepAccordingMachineId(long machineId) {
            foreach (var step in Steps) {
                if (step.Id == CurrentStep.Id) {
                    return step.Type == AdventuresStepType.Machine && ((MachineStepModel)step).MachineId == machineId;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the first step with the given id, or StepModel.Empty if none matches.
        /// </summary>
        public StepModel GetStepModelById(long id) {
            foreach (var step in Steps) {
                if (step.Id == id) {
                    return step;
                }
            }
            return StepModel.Empty;
        }

        /// <summary>
        /// Falls back to MachineStepModel.EmptyModel both when the id is missing and when the step
        /// is not a machine step.
        /// </summary>
        public MachineStepModel GetMachineStepModelById(long id) {
            var step = GetStepModelById(id);
            return step is MachineStepModel ? (MachineStepModel)step : MachineStepModel.EmptyModel;
        }

        /// <summary>
        /// Example: with step ids 10, 11 and 12, only IsLastStep(12) is true; an empty Steps array
        /// always gives false.
        /// </summary>
        public bool IsLastStep(long stepId) {
            return (Steps.Length > 0 && stepId == Steps.Last().Id);
        }

        public bool IsEmpty() {
            // Reference check, so only the shared Empty instance counts, not a model that merely
            // holds default values.
            return ReferenceEquals(this, Empty);
        }

        public bool IsCompleted() {
            return Status == MissionStatus.Completed;
        }

        public readonly static MissionFullInfoModel Empty = new MissionFullInfoModel();
    }
}
