/*
 * Builds actions that place one scene node directly above or below another in draw order. The
 * public constructor requires a resource provider. The private constructor creates the shared
 * Stub, whose provider field stays null, and both methods check that field first so the stub
 * throws instead of failing later. Each method resolves the source and target nodes at build time.
 * At run time it sets the source's DrawOrder to the target's current value plus or minus one.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class DrawActionFactory : IDrawActionFactory
    {
        /// <summary>
        /// Shared instance that ActionFactoryContainer uses when no draw factory is supplied; its
        /// _resourceProvider is null.
        /// </summary>
        public static IDrawActionFactory Stub = new DrawActionFactory();

        private readonly IResourceProvider _resourceProvider;

        private DrawActionFactory()
        {
        }

        public DrawActionFactory(IResourceProvider resourceProvider)
        {
            this._resourceProvider = resourceProvider;
            // The field is assigned before the check, but the throw means no instance with a null
            // provider escapes this constructor.
            if (_resourceProvider == null)
            {
                throw new ArgumentException("Parameter 'resourceProvider' can't be null.");
            }
        }

        public AbstractIntervalAction CreateDrawAboveAction(string objectId, string targetId)
        {
            // Only Stub reaches this branch, because the public constructor refuses a null
            // provider.
            if (_resourceProvider == null)
                throw new InvalidOperationException("DrawActionFactory is stub and cannot be used.");

            var iconObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);
            if (iconObject == null)
            {
                throw new ArgumentNullException("source can not be null");
            }

            AbstractNode iconMask = _resourceProvider.GetObjectById<AbstractNode>(targetId);
            if (iconMask == null)
            {
                throw new ArgumentNullException("target can not be null");
            }

            // The target's DrawOrder is read when the action runs, not when it is built. For
            // example, with the target at 5 the source becomes 6; if the target has moved to 8
            // before the action runs, the source becomes 9. Other nodes are not renumbered, so a
            // node already at that value ends up tied.
            return new FuncIntervalAction(() =>
            {
                iconObject.DrawOrder = iconMask.DrawOrder + 1;
            });
        }

        public AbstractIntervalAction CreateDrawUnderAction(string objectId, string targetId)
        {
            if (_resourceProvider == null)
                throw new InvalidOperationException("DrawActionFactory is stub and cannot be used.");

            var iconObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);
            if (iconObject == null)
            {
                throw new ArgumentNullException("source can not be null");
            }

            AbstractNode iconMask = _resourceProvider.GetObjectById<AbstractNode>(targetId);
            if (iconMask == null)
            {
                throw new ArgumentNullException("target can not be null");
            }

            return new FuncIntervalAction(() =>
            {
                // Mirror of the above action: with the target at 5 the source becomes 4, again
                // without shifting any other node.
                iconObject.DrawOrder = iconMask.DrawOrder - 1;
            });
        }
    }
}
