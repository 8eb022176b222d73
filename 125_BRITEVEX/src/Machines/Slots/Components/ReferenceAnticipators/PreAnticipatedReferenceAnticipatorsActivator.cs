/*
 * Changes when the icon-keyed activator sends its stop event. Stop removes this reel's records of
 * the requested icon, or of any icon for -1. The stop event is posted only when no record of that
 * icon remains on any reel. A border therefore stays animated while any reel still anticipates it.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine;

// ReSharper disable InconsistentNaming

namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
	internal class PreAnticipatedReferenceAnticipatorsActivator : ReferenceAnticipatorsActivator
	{
		public PreAnticipatedReferenceAnticipatorsActivator(Dictionary<int, Monosyne.Scene.V3.ControlNode> referencedObjects, AnimationNameConvention animationConvention, ReferenceAnticipatorsRenderObject render, Vector2D offset)
			: base(referencedObjects, animationConvention, render, offset) { }

		public override void Stop(IReelActivatorParameters parameters)
		{
			// The count covers records of the same icon on all reels, so the stop event waits until none
			// of them remains.
			List<ReelAnticipatorInfo?> anticipators = AnticipatorsByReels.FindAll(info => info.HasValue && (parameters.IconIndex == -1 || info.Value.IconId == parameters.IconIndex));
			int anticipatorsCount = anticipators.Count;

			foreach (ReelAnticipatorInfo? anticipator in anticipators)
			{
				if (anticipator.Value.ReelIndex == parameters.ReelNumber)
				{
					AnticipatorsByReels.Remove(anticipator);
					// Recounted after each removal for the removed record's own icon, which
					// matters when IconIndex is -1 and records of several icons match.
					anticipatorsCount = AnticipatorsByReels.FindAll(info => info.HasValue && info.Value.IconId == anticipator.Value.IconId).Count;

					ReferenceAnticipator animatedObject = Render.Anticipators.Find(referenceAnticipator => referenceAnticipator.Anticipator == anticipator.Value.Anticipator && referenceAnticipator.Reel == parameters.ReelNumber);

					if (animatedObject != null)
						Render.Anticipators.Remove(animatedObject);

					// With icon 5 running on reels 1 and 2, stopping reel 1 leaves a count of 1,
					// so the event waits for reel 2.
					if (anticipatorsCount == 0)
					{
						((Monosyne.Scene.V3.ControlNode)anticipator.Value.Anticipator.Children[0]).PostStateMachineEvent(AnimationConvention.GetStopStateName());
					}
					// Every matching record on this reel is removed.
				}
			}
		}
	}
}
