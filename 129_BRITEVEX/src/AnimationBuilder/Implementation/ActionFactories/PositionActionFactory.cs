/*
 * Builds an action that changes one scene node's position relative to another node. Both nodes are
 * looked up by id through the resource provider while the action is being built, so a bad id fails
 * at build time rather than when the animation plays.
 */
using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Transform;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    /// <summary>
    /// Фабрика действий для управления позиция слотов.
    /// </summary>
    public class PositionActionFactory : IPositionActionFactory
    {
        private readonly IResourceProvider _resourceProvider;
        private readonly IPositionOnReelsProvider _positionOnReelsProvider;
    
        /// <summary>
        /// Конструктор фабрики.
        /// </summary>
        /// <param name="resourceProvider">Поставщик ресурсов.</param>
        public PositionActionFactory(IResourceProvider resourceProvider)
        {
            if (resourceProvider == null)
            {
                throw  new ArgumentException(String.Format("Parameter '{0}' can't be null.", "resourceProvider"));
            }

            _resourceProvider = resourceProvider;
        }

        /// <summary>
        /// Both ids must be non-empty, and both must resolve to an AbstractNode, or this throws
        /// before any action exists. changePositionOnEnd defaults to false and is passed on
        /// unchanged.
        /// </summary>
        public AbstractIntervalAction CreateChangePositionAction(string objectId, string targetObjectId, bool changePositionOnEnd = false)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            }

            if (string.IsNullOrEmpty(targetObjectId))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "targetObjectId"));
            }

            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);

            if (resourceObject == null)
            {
                throw new InvalidOperationException(String.Format("There is no object with id '{0}'.", objectId));
            }

            var targetResourceObject = _resourceProvider.GetObjectById<AbstractNode>(targetObjectId);

            if (targetResourceObject == null)
            {
                throw new InvalidOperationException(String.Format("There is no object with id '{0}'.", targetObjectId));
            }
                        
            // The lambdas capture nodes that were already resolved, so each getter returns the
            // same node on every call and never looks it up again.
            return new ChangePositionAction(() => resourceObject, () => targetResourceObject, changePositionOnEnd);
        }
    }
}
