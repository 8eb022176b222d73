/*
 * Adds or removes a scene node given through one of its contract types, casting it to the concrete
 * node type the container methods take.
 */
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace BRITEVEX.LevelMap.Util
{
	public static class ContainerNodeExtensions
	{
		public static void CastAndAddChild<TContract, TChildNode>
		(
			this ContainerNode container, 
			TContract childContract
		)
			where TChildNode : AbstractNode, TContract
		{
			// The as cast yields null when the object is not a TChildNode.
			container.AddChild(childContract as TChildNode);
		}

		public static void CastAndRemoveChild<TContract, TChildNode>
		(
			this ContainerNode container, 
			TContract childContract, 
			ComponentRemoveMode removeMode = ComponentRemoveMode.Gracefully
		)
			where TChildNode : AbstractNode, TContract
		{
			container.RemoveChild(childContract as TChildNode, removeMode);
		}
	}
}
