using System;

namespace BRITEVEX.MissionsBoosters.API.Model
{
    /// <summary>
    /// None covers any type key missing from the builder's map.
    /// </summary>
    public enum MissionBoostersType
    {
        None = 0,
        ProgressMultiplier
    }

    /// <summary>
    /// FeatureId receives the rule's lane id. The numbers are zero for inactive boosters.
    /// </summary>
    public class MissionsBoosterModel
    {
        public readonly MissionBoostersType Type;
        public readonly MissionsBoostersBoosterStatus Status;
        public readonly string FeatureId;
        public readonly double Progress;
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

    }
}
