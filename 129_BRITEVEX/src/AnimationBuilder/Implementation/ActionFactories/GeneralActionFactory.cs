/*
 * Builds general-purpose actions: a delay of a given length, a visibility toggle for a scene node
 * resolved by path at build time, and an empty action of zero length. Invalid inputs throw when
 * the action is built, not when it runs.
 */
using System;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationActions;
using Monosyne.Actions;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class GeneralActionFactory : IGeneralActionFactory
    {
        private readonly IResourceProvider _resourceProvider;

        public GeneralActionFactory(IResourceProvider resourceProvider)
        {
            if (resourceProvider == null) throw new ArgumentException("Parameter 'resourceProvider' can't be null.");
            _resourceProvider = resourceProvider;
        }

        public AbstractIntervalAction CreateDelayAction(int milliseconds)
        {
            // Zero is accepted and yields a delay of zero milliseconds; only negative values are
            // rejected.
            if (milliseconds < 0) throw new ArgumentException(string.Format("Parameter '{0}' can't be less than zero", "milliseconds"));
            return new DelayAction(milliseconds);
        }

        public AbstractIntervalAction SetVisibleAction(string path, bool visible)
        {
            // The path is not checked for null or empty before the lookup; only a missing result
            // is rejected below.
            var container = _resourceProvider.GetObjectById<AbstractNode>(path);
            if (container == null)
            {
                throw new ArgumentNullException("container can not be null");
            }

            // The node is captured now, and Visible is written only when the action runs.
            return new FuncIntervalAction(() => container.Visible = visible);
        }

        public AbstractIntervalAction CreateEmptyAction()
        {
            // Zero duration, so the action adds no time to a series it is placed in.
            return new EmptyIntervalAction(0);
        }
    }
}
