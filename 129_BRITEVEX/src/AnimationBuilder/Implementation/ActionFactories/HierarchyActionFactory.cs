/*
 * Builds actions that change the scene tree: attach a node to a container, detach a node from its
 * parent, add a caller-supplied node to a container, or clear a container's children. Methods that
 * take ids reject empty ids and resolve the nodes through the resource provider when the action is
 * built, throwing if a lookup returns null. AddNode checks only its id and uses the node it is
 * given. RemoveNode takes its node directly and checks nothing.
 */
using System;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions.Hierarchy;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class HierarchyActionFactory : IHierarchyActionFactory
    {
        private readonly IResourceProvider _resourceProvider;

        public HierarchyActionFactory(IResourceProvider resourceProvider)
        {
            if (resourceProvider == null) throw new ArgumentException(string.Format("Parameter '{0}' can't be null.", "resourceProvider"));
            _resourceProvider = resourceProvider;
        }

        /// <summary>
        /// Both ids are validated before either lookup, so an empty parent id throws even when the
        /// child id is also bad.
        /// </summary>
        public AbstractIntervalAction CreateAddToParentAction(string objectId, string parentObjectId, bool addOnActionEnd = true)
        {
            if (string.IsNullOrEmpty(objectId)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            if (string.IsNullOrEmpty(parentObjectId)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "parentObjectId"));

            AbstractNode child = _resourceProvider.GetObjectById<AbstractNode>(objectId);
            if (child == null) throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));

            // The parent is requested as a ContainerNode, so only an object the provider returns
            // as a container is accepted.
            ContainerNode holder = _resourceProvider.GetObjectById<ContainerNode>(parentObjectId);
            if (holder == null) throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", parentObjectId));

            // addOnActionEnd is forwarded as given, and its default here is true.
            return new AddChildToHolderAction(holder, child, addOnActionEnd);
        }

        public AbstractIntervalAction CreateRemoveFromParentAction(string objectId, bool removeOnActionEnd = true)
        {
            if (string.IsNullOrEmpty(objectId)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            AbstractNode child = _resourceProvider.GetObjectById<AbstractNode>(objectId);
            if (child == null) throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));

            // No parent id is needed; the action works from the child node itself.
            return new RemoveChildFromHolderAction(child, removeOnActionEnd);
        }

        public AbstractIntervalAction AddNode(string objectId, AbstractNode node)
        {
            // Only the holder id is checked; the node argument is not checked for null.
            if (string.IsNullOrEmpty(objectId)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            ContainerNode holder = _resourceProvider.GetObjectById<ContainerNode>(objectId);
            if (holder == null) throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));

            // Uses the overload without the end flag, unlike CreateAddToParentAction, which always
            // passes one.
            return new AddChildToHolderAction(holder, node);
        }

        public AbstractIntervalAction RemoveNode(AbstractNode node)
        {
            // No validation at all; the given node is handed straight to the action.
            return new RemoveChildFromHolderAction(node);
        }

        public AbstractIntervalAction CreateRemoveAllChildrenAction(string objectId, ComponentRemoveMode mode = ComponentRemoveMode.Exit)
        {
            if (string.IsNullOrEmpty(objectId)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            ContainerNode resourceObject = _resourceProvider.GetObjectById<ContainerNode>(objectId);
            if (resourceObject == null) throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));

            // Children are removed when the action runs, so children added between building and
            // running are removed too. mode defaults to ComponentRemoveMode.Exit.
            return new FuncIntervalAction(() => resourceObject.RemoveAllChildren(mode));
        }
    }
}
