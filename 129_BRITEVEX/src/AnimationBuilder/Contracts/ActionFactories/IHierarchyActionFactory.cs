/*
 * Creates actions that change the scene hierarchy by object id: attach to a parent, detach, add or
 * remove a given AbstractNode, or clear all children. The attach and detach timing flags both
 * default to true.
 */
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IHierarchyActionFactory
    {
        AbstractIntervalAction CreateAddToParentAction(string objectId, string parentObjectId, bool addOnActionEnd = true);

        AbstractIntervalAction CreateRemoveFromParentAction(string objectId, bool removeOnActionEnd = true);

        AbstractIntervalAction AddNode(string objectId, AbstractNode node);
		
        AbstractIntervalAction RemoveNode(AbstractNode node);

        /// <summary>
        /// Children go with ComponentRemoveMode.Deactivate unless another mode is passed.
        /// </summary>
        AbstractIntervalAction CreateRemoveAllChildrenAction(string objectId, ComponentRemoveMode mode = ComponentRemoveMode.Deactivate);
    }
}
