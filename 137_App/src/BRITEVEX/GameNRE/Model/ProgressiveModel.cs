// Written from the program's callers: BRITEVEX.GameNRE.Model.ProgressiveModel, a spin response's progressives (IProgressiveModel): each
// progressive's state as the response carries it (its size, its progress, whether it is active, its prize pool) and the
// response's triggers aimed at it (those of the model's feature type: the progress they add, their checkpoints, the coins won).
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;

namespace BRITEVEX.GameNRE.Model
{
    public class ProgressiveModel : IProgressiveModel
    {
        private readonly SpinResponseEx _response;
        private readonly string _featureType;

        public ProgressiveModel(SpinResponseEx response, string featureType)
        {
            _response = response;
            _featureType = featureType;
        }

        public bool Exist(int progressiveId) => State(progressiveId) != null;

        public int GetProgressSize(int progressiveId) => State(progressiveId)?.progressiveSize ?? 0;

        public int GetProgressState(int progressiveId) => State(progressiveId)?.currentProgress ?? 0;

        public bool IsActive(int progressiveId) => State(progressiveId)?.isActive == true;

        /// <summary>Active and not filled: the next spin still adds to it.</summary>
        public bool IsNextActive(int progressiveId) => IsActive(progressiveId) && !IsProgressiveFilled(progressiveId);

        /// <summary>The progress the response's triggers add to it (whole numbers, which an answer's JSON gives as longs).</summary>
        public int GetProgressDelta(int progressiveId) =>
            Triggers(progressiveId).SelectMany(trigger => trigger.Values ?? new object[0]).Where(value => value is int || value is long).Sum(System.Convert.ToInt32);

        public double GetProgressAccumulatedPrizePool(int progressiveId) => State(progressiveId)?.coinsPrizePool ?? 0;

        public bool IsProgressiveChangedProgress(int progressiveId, string featureTriggerType) =>
            Triggers(progressiveId).Any(trigger => trigger.TriggerType == featureTriggerType);

        public bool IsProgressiveFilled(int progressiveId)
        {
            var state = State(progressiveId);
            return state != null && state.progressiveSize > 0 && state.currentProgress >= state.progressiveSize;
        }

        /// <summary>Filled by this response (its triggers added progress).</summary>
        public bool IsProgressiveJustFinished(int progressiveId) => IsProgressiveFilled(progressiveId) && GetProgressDelta(progressiveId) > 0;

        public IEnumerable<NreFeaturesTrigger> GetCheckpoints(int progressiveId, FeaturesType winTypeInCheckpoint) =>
            Triggers(progressiveId).Where(trigger => trigger.WinType == winTypeInCheckpoint);

        /// <summary>The coins the response's triggers give from it.</summary>
        public double GetAllWonPrizePool(int progressiveId) =>
            Triggers(progressiveId).Where(trigger => trigger.WinType == FeaturesType.Coins)
                .SelectMany(trigger => trigger.Values ?? new object[0])
                .Sum(value => value is double coins ? coins : value is int whole ? whole : value is long wide ? wide : 0);

        /// <summary>The progress it finishes at: its size.</summary>
        public int GetProgressOnFinished(int progressiveId) => GetProgressSize(progressiveId);

        private NreProgressiveState State(int progressiveId) =>
            _response.ProgressiveStates?.FirstOrDefault(state => state.id == progressiveId);

        private IEnumerable<NreFeaturesTrigger> Triggers(int progressiveId) =>
            (_response.FeaturesTrigger ?? Enumerable.Empty<NreFeaturesTrigger>())
            .Where(trigger => trigger.TargetType == _featureType && trigger.TargetId == progressiveId);
    }
}
