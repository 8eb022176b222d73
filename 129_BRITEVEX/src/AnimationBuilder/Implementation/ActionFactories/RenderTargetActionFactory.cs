/*
 * Builds actions that set or clear the target transform node of a TransformCloneNode found by id.
 * Every id is resolved when the action is built, and the change itself happens only when the
 * action runs.
 */
using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    /// <summary>
    /// Фабрика действий для манипуляций с RenderTarget
    /// </summary>
    public class RenderTargetActionFactory : IRenderTargetActionFactory
    {
        private readonly IResourceProvider _resourceProvider;

        public RenderTargetActionFactory(IResourceProvider resourceProvider)
        {
            // The null-coalescing throw rejects a missing provider before the field is set.
            _resourceProvider = resourceProvider ?? throw new ArgumentException("Parameter resourceProvider can't be null.");
        }

        /// <summary>
        /// The object id must resolve to a TransformCloneNode, and the render target id may be any
        /// AbstractNode. If either one is missing, this throws before an action is created.
        /// </summary>
        public AbstractIntervalAction CreateSetRenderTargetAction(string objectId, string renderTargetId)
        {
            var resourceObject = _resourceProvider.GetObjectById<TransformCloneNode>(objectId);
            if (resourceObject == null)
            {
                throw new ArgumentNullException($"Element with id {objectId} of type {typeof(TransformCloneNode)} not found in resources");
            }
            var renderTarget = _resourceProvider.GetObjectById<AbstractNode>(renderTargetId);
            if (renderTarget == null)
            {
                throw new ArgumentNullException($"Element with id {renderTargetId} of type {typeof(AbstractNode)} not found in resources");
            }

            // Both resolved nodes are captured here. The true flag is the same one other factories
            // use, so the call runs when the action ends.
            return new Monosyne.Actions.FuncIntervalAction(() =>
            {
                resourceObject.SetTargetTransformNode(renderTarget);
            }, true);
        }

        public AbstractIntervalAction CreateRemoveRenderTargetAction(string objectId)
        {
            var resourceObject = _resourceProvider.GetObjectById<TransformCloneNode>(objectId);
            if (resourceObject == null)
            {
                throw new ArgumentNullException($"Element with id {objectId} of type {typeof(TransformCloneNode)} not found in resources");
            }

            // Passing null clears the clone node's target. Only the clone node is looked up, so no
            // second id is needed.
            return new Monosyne.Actions.FuncIntervalAction(() =>
            {
                resourceObject.SetTargetTransformNode(null);
            }, true);
        }
    }
}
