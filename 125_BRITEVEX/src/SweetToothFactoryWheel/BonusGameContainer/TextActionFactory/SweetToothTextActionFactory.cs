/*
 * Text action factory whose override builds a change-text action: it reads the format string of
 * one scene text node, fills it with the given values and writes the result to another node.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions.Text;

namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.TextActionFactory
{
    public class SweetToothTextActionFactory : global::BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text.TextActionFactory
    {
        private readonly IResourceProvider _resourceProvider;

        public SweetToothTextActionFactory(IResourceProvider resourceProvider)
            :base(resourceProvider)
        {
            // The provider is kept in its own field because the override looks up both nodes
            // itself.
            _resourceProvider = resourceProvider;
        }

        /// <summary>
        /// Validates in a fixed order: both ids are non-empty, both nodes exist, values is not null
        /// and the source format is not null. The first failed check throws. For a source format of
        /// mission{0} and the value 3, the target later receives mission3.
        /// </summary>
        public override AbstractIntervalAction CreateChangeTextFromResourceAction(string sourceObjectId, string targetObjectId, params string[] values)
        {
            if (string.IsNullOrEmpty(sourceObjectId))
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null or empty.", "sourceObjectId"));
            }

            if (string.IsNullOrEmpty(targetObjectId))
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null or empty.", "targetObjectId"));
            }

            var sourceObject = _resourceProvider.GetObjectById<AbstractTextRendererNode>(sourceObjectId);
            if (sourceObject == null)
            {
                throw new InvalidOperationException(String.Format("There is no object with id '{0}'.", sourceObjectId));
            }

            var targetObject = _resourceProvider.GetObjectById<AbstractTextRendererNode>(targetObjectId);
            if (targetObject == null)
            {
                throw new InvalidOperationException(String.Format("There is no object with id '{0}'.", targetObjectId));
            }

            if (values == null)
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null.", "values"));
            }

            // The node's Format is used as the format. It must contain placeholders for
            // every value, or String.Format throws FormatException.
            var text = sourceObject.TextRenderer.Format;

            if (text == null)
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null.", "text"));
            }

            text = String.Format(text, values);
            // The text is formatted once, here. The lambda only defers handing over the target
            // node, which was already resolved above.
            return new ChangeTextAction(text, () => targetObject);
        }
    }
}
