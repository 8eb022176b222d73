/*
 * Holds one animation request as read-only values, all set in the constructor: the animation id,
 * the feature id, its data message, a wait flag and a trigger key.
 */
using ArtEngine.Core.ArtEngine.Contract;

namespace ArtEngine.Core.ArtEngine.Container
{
    public class FeatureEngineContainer
    {
        public readonly string AnimId;
        public readonly string FeatureId;
        public readonly IDataMessage DataMessage;
        public readonly bool IsWait;
        public readonly string Trigger;

        public FeatureEngineContainer(string animId, string featureId, IDataMessage dataMessage, bool isWait, string trigger)
        {
            AnimId = animId;
            FeatureId = featureId;
            DataMessage = dataMessage;
            IsWait = isWait;
            Trigger = trigger;
        }
    }
}
