/*
 * Immutable snapshot of one booster progress push: feature, total progress, notification
 * timestamp, event count and target. The builder fills featureId from the message's laneId.
 */
namespace BRITEVEX.MissionsBoosters.API.Model
{
    public class MissionsBoostersProgressMessageModel
    {
        public readonly string featureId;
        public readonly double totalProgress;
        public readonly long timestamp;
        public readonly int totalEvents;
        public readonly double targetProgress;

        /// <summary>
        /// Builds a new instance on every read, with zeros and an empty feature id; used when a
        /// message fails validation or parsing.
        /// </summary>
        public static MissionsBoostersProgressMessageModel Empty =>
            new MissionsBoostersProgressMessageModel(string.Empty, 0, 0, 0, 0);

        /// <summary>
        /// The parameter order differs from the field order: timestamp comes second, before
        /// totalProgress.
        /// </summary>
        public MissionsBoostersProgressMessageModel(string featureId, long timestamp, double totalProgress, int totalEvents, double targetProgress)
        {
            this.featureId = featureId;
            this.timestamp = timestamp;
            this.totalProgress = totalProgress;
            this.totalEvents = totalEvents;
            this.targetProgress = targetProgress;

        }

    }
}
