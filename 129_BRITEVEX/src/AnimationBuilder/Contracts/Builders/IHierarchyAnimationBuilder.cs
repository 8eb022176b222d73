/*
 * Fluent counterparts of the hierarchy factory with the same defaults: attach and detach flags
 * true, children removed with ComponentRemoveMode.Deactivate.
 */
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    public interface IHierarchyAnimationBuilder
    {
        IAnimationBuilder AddToParent(string objectId, string parentObjectId, bool addOnActionEnd = true);

        IAnimationBuilder RemoveFromParent(string objectId, bool removeOnActionEnd = true);

        /// <summary>
        /// AddNode takes a target object id and a node, while RemoveNode takes only the node.
        /// </summary>
        IAnimationBuilder AddNode(string objectId, AbstractNode node);
		
        IAnimationBuilder RemoveNode(AbstractNode node);

        IAnimationBuilder RemoveAllChildren(string objectId, ComponentRemoveMode mode = ComponentRemoveMode.Deactivate);
    }
}
