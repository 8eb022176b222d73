/*
 * Builds interval actions for button widgets looked up by id through the resource provider. Each
 * method rejects an empty id, resolves the WidgetNode when the action is built and throws if no
 * object is found. A bad id therefore fails while the animation is being assembled, not during
 * playback. The returned actions wait for a click, wait for a click with a timeout, or set the
 * widget's Disabled flag.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using System;
using BRITEVEX.AnimationActions;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class ButtonActionFactory : IButtonActionFactory
    {
        private readonly IResourceProvider _resourceProvider;

        public ButtonActionFactory(IResourceProvider resourceProvider)
        {
            // A null provider is rejected with ArgumentException, so every method below can use
            // the field without checking it.
            if (resourceProvider == null) throw new ArgumentException(string.Format("Parameter '{0}' can't be null.", "resourceProvider"));
            _resourceProvider = resourceProvider;
        }

        public AbstractIntervalAction WaitForClick(string objectId)
        {
            if (string.IsNullOrEmpty(objectId)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            WidgetNode buttonNode = _resourceProvider.GetObjectById<WidgetNode>(objectId);
            if (buttonNode == null) throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));
            return new WaitForButtonClickedAction(buttonNode);
        }

        public AbstractIntervalAction WaitForClickWithTimeout(string objectId, int timeoutInMs)
        {
            if (string.IsNullOrEmpty(objectId)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            WidgetNode buttonNode = _resourceProvider.GetObjectById<WidgetNode>(objectId);
            if (buttonNode == null) throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));
            // timeoutInMs is passed on unchecked, so zero or negative values reach the action as
            // they are.
            return new WaitForButtonClickedWithTimerAction(buttonNode, timeoutInMs);
        }

        public AbstractIntervalAction SetTouchable(string objectId, bool isTouchable)
        {
            if (string.IsNullOrEmpty(objectId)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            WidgetNode buttonNode = _resourceProvider.GetObjectById<WidgetNode>(objectId);
            if (buttonNode == null) throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));
            // Disabled is the inverse of the argument, so SetTouchable(id, false) sets Disabled to
            // true. The node is resolved now, but the flag is written only when the action runs.
            return new FuncIntervalAction(() => { buttonNode.Disabled = !isTouchable; }, true);
        }
    }
}
