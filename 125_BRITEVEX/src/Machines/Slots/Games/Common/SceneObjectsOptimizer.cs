/*
 * Static helper that takes a sequence of scene nodes and an optional root node that defaults to
 * null.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Decorators;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public static class SceneObjectsOptimizer
	{
		public static void RemoveDuplicatedDecoders(
			IEnumerable<AbstractNode> objects, AbstractNode root = null)
		{
		}
	}
}
