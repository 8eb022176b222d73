/*
 * Records one executor step: copies the feature id, trigger and animation id out of an animation
 * context at construction, and pairs them with the executor.
 */
using ArtEngine.Core.ArtEngine.Contract;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class ArtEngineExecutorTraceModel
    {
        public string FeatureId;
        public string TriggerId;
        public string AnimId;
        public IFeatureExecutor Executor;

        public ArtEngineExecutorTraceModel(AnimationContext context, IFeatureExecutor executor)
        {
            FeatureId = context.FeatureId;
            TriggerId = context.Trigger;
            AnimId = context.AnimId;
            Executor = executor;
        }
    }
}
