using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Model.Interface
{
    /// <summary>
    /// Progressive meter state, by progressive id.
    /// </summary>
    public interface IProgressiveModel 
    {
        /// <summary>
        /// Size is the meter's capacity and State is its current progress.
        /// </summary>
        int GetProgressSize(int progressiveId);
        int GetProgressState(int progressiveId);
        bool IsActive(int progressiveId);
        bool IsNextActive(int progressiveId);
        /// <summary>
        /// Delta is the change made by this response.
        /// </summary>
        int GetProgressDelta(int progressiveId);
        double GetProgressAccumulatedPrizePool(int progressiveId);
        /// <summary>
        /// The trigger type is a string and must match the server's feature name.
        /// </summary>
        bool IsProgressiveChangedProgress(int progressiveId, string featureTriggerType);
        bool IsProgressiveJustFinished(int progressiveId);
        /// <summary>
        /// The form machine 427 calls, without an id: the common progressive's (id 0), as the response's progressive state without an id is.
        /// </summary>
        bool IsProgressiveJustFinished() => IsProgressiveJustFinished(0);
        bool IsProgressiveFilled(int progressiveId);
        /// <summary>
        /// Returns checkpoints that have the given win type.
        /// </summary>
        IEnumerable<NreFeaturesTrigger> GetCheckpoints(int progressiveId, FeaturesType winTypeInCheckpoint);
        double GetAllWonPrizePool(int progressiveId);
        int GetProgressOnFinished(int progressiveId);
        /// <summary>
        /// Call Exist first for ids that may not be present.
        /// </summary>
        bool Exist(int progressiveId);
    }
}
