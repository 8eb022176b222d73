/*
 * Creates the reference anticipator activator for this game as a
 * MappedReferenceAnticipatorsActivator with one mapping pair, (18, 1). The scene objects, name
 * convention, render object and offset it receives are passed on unchanged.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Anticipator
{
	internal class SecretAgentAnticipatorsActivatorComponent : ReferenceAnticipatorsActivatorComponent
	{
		protected override ReferenceAnticipatorsActivator CreateReferenceAnticipatorsActivator(
			Dictionary<int, ControlNode> sceneObjects, AnimationNameConvention nameConvention,
			ReferenceAnticipatorsRenderObject renderObject, Vector2D offset)
		{
			return new MappedReferenceAnticipatorsActivator(
				new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(18, 1) }, sceneObjects, nameConvention,
				renderObject, offset);
		}
	}
}
