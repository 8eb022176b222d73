using System;
using System.Linq;

namespace BRITEVEX.MissionsBoosters.API.Model
{
    /// <summary>
    /// None covers any type key missing from the builder's map.
    /// </summary>
    public enum MissionBoostersType
    {
        None = 0,
        ProgressMultiplier,
        /// <summary>As ProgressMultiplier: the mission progress booster (125/Saga's names).</summary>
        Progress = ProgressMultiplier,
        DoubleProgress = ProgressMultiplier
    }

    /// <summary>
    /// FeatureId receives the rule's lane id. The numbers are zero for inactive boosters.
    /// </summary>
    public class MissionsBoosterModel
    {
        public readonly MissionBoostersType Type;
        public readonly MissionsBoostersBoosterStatus Status;
        public readonly string FeatureId;
        public double Progress { get; private set; }
        public readonly int Events;
        public readonly double TargetValue;
           
        public MissionsBoosterModel(MissionBoostersType type, MissionsBoostersBoosterStatus status, string featureId, double progress, int events, double targetValue)
        {
            Type = type;
            Status = status;
            FeatureId = featureId;
            Progress = progress;
            Events = events;
            TargetValue = targetValue;
        }

        /// <summary>No booster (125/Saga's panel shows none).</summary>
        public static readonly MissionsBoosterModel Empty =
            new MissionsBoosterModel(MissionBoostersType.None, MissionsBoostersBoosterStatus.NotAvailable, string.Empty, 0, 0, 0);

        /// <summary>The progress the booster runs to.</summary>
        public double Target => TargetValue;

        /// <summary>Raised when a pushed progress of the booster's feature changes its progress.</summary>
        public event Action ProgressUpdated = () => { };

        /// <summary>Takes the pushed progress when it is of the booster's feature.</summary>
        public void UpdateProgress(MissionsBoostersProgressMessageModel progress)
        {
            if (progress.featureId != FeatureId)
                return;
            Progress = progress.totalProgress;
            ProgressUpdated();
        }
    }

    /// <summary>The boosters of a feature, by type and status (125/Saga's panel).</summary>
    public static class MissionsBoosterModelExtensions
    {
        public static MissionsBoosterModel GetBoosterByType(this MissionsBoosterModel[] boosters, MissionBoostersType type) =>
            boosters?.FirstOrDefault(booster => booster.Type == type) ?? MissionsBoosterModel.Empty;

        public static bool HasBoosterWithStatus(this MissionsBoosterModel[] boosters, MissionBoostersType type, MissionsBoostersBoosterStatus status) =>
            boosters?.Any(booster => booster.Type == type && booster.Status == status) ?? false;

        public static bool HasActiveBooster(this MissionsBoosterModel[] boosters, MissionBoostersType type) =>
            boosters.HasBoosterWithStatus(type, MissionsBoostersBoosterStatus.Active);
    }
}
