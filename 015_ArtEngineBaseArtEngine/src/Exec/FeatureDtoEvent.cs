/*
 * Plain data carrier sent over the event bus: SetEventExec publishes one tagged with a fresh Hash
 * and waits for a finish event that carries the same Hash.
 */
using ArtEngine.Core.ArtEngine.Implementation;
using Core;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.SlotEventDispatcher;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class FeatureDtoEvent
    {
        public SimpleEventWithId SimpleEventData;
        public string Hash;
        public string DDFeatureId;
        public string FeatureId;
        public string AnimationSet;
        public string TriggerId;
        public OperationResult<SharingPopupResult> Result;
    }
}
