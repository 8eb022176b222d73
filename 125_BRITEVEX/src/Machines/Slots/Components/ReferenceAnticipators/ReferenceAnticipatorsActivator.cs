/*
 * Drives border animations keyed by icon id only, with each icon's node wrapped once in a
 * ReferenceNode and shared by every reel. Start adds a draw entry at the reel's column and a
 * running record, and posts the start event when no running record has that icon. Stop removes
 * every record of the reel for the requested icon. DoStopAnticipator then posts the stop event
 * once that icon has no records left. Subclasses override Stop or DoStopAnticipator to change when
 * that event fires.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
	using ControlNode=Monosyne.Scene.V3.ControlNode;
	
	public class ReferenceAnticipatorsActivator : IReelAnimationActivator
	{
		/// <summary>
		/// One ReferenceNode per icon id, reused for every reel that anticipates that icon.
		/// </summary>
		protected readonly Dictionary<int, ReferenceNode> ReferencedObjects;
		/// <summary>
		/// Running records, one per successful Start; List.Remove finds one by comparing icon, reel
		/// and node field by field.
		/// </summary>
		protected readonly List<ReelAnticipatorInfo?> AnticipatorsByReels;
		protected readonly AnimationNameConvention AnimationConvention;
		protected readonly ReferenceAnticipatorsRenderObject Render;
		protected readonly Vector2D Offset;

		public ReelEngine Engine { get; set; }

		public ReferenceAnticipatorsActivator(Dictionary<int, ControlNode> referencedObjects, AnimationNameConvention animationConvention, ReferenceAnticipatorsRenderObject render, Vector2D offset)
		{
			AnimationConvention = animationConvention;
			Render = render;
			Offset = offset;

			ReferencedObjects = new Dictionary<int, ReferenceNode>();
			AnticipatorsByReels = new List<ReelAnticipatorInfo?>();

			foreach (var referencedObject in referencedObjects)
			{
				// The control node is moved under a new ReferenceNode placed in its old parent,
				// making it Children[0] for the event posts below; the parent must be a
				// ContainerNode.
				var parent = (Monosyne.Scene.V3.ContainerNode)referencedObject.Value.Parent;

				var referenceNode = new ReferenceNode(referencedObject.Value.Game);

				parent.RemoveChild(referencedObject.Value);

				referenceNode.AddChild(referencedObject.Value);

				parent.AddChild(referenceNode);

				ReferencedObjects.Add(referencedObject.Key, referenceNode);
			}
		}

		public virtual void Start(IReelActivatorParameters parameters)
		{
			int iconId = parameters.IconIndex;

			if (!ReferencedObjects.ContainsKey(iconId))
				return;

			var reelNumber = parameters.ReelNumber;
			var referencedObject = ReferencedObjects[iconId];

			// All reels share the start row: with offset (100, 50) and symbol width 200, reel 3 is
			// drawn at (700, 50).
			var anticipator = new ReferenceAnticipator
			{
				Anticipator = referencedObject,
				Position = Offset + new Vector2D(reelNumber * Engine.InternalConfig.SymbolSize.X, 0),
				Reel = reelNumber
			};

			Render.Anticipators.Add(anticipator);

			// Checked before the record is added, so the first Start of an icon posts the event
			// and later reels with the same icon only add draw entries.
			if (AnticipatorsByReels.All(a => a.HasValue && a.Value.IconId != iconId))
			{
				((ControlNode)referencedObject.Children[0]).PostStateMachineEvent(AnimationConvention.GetStartStateName());
			}

			AnticipatorsByReels.Add(new ReelAnticipatorInfo(iconId, reelNumber, referencedObject));
		}

		public virtual void Stop(IReelActivatorParameters parameters)
		{
			int reel = parameters.ReelNumber;
			// Copied with ToList so removing from AnticipatorsByReels inside the loop does not
			// disturb the enumeration.
			var anticipators = AnticipatorsByReels.Where(a => a.HasValue
				&& a.Value.ReelIndex == reel
				&& (parameters.IconIndex == -1 || a.Value.IconId == parameters.IconIndex)).ToList();

			for (int i = 0; i < anticipators.Count; i++)
			{
				var anticipator = anticipators[i];
				if (anticipator.HasValue)
				{
					AnticipatorsByReels.Remove(anticipator);

					var animatedObject = Render.Anticipators.FirstOrDefault(i2 => i2.Anticipator == anticipator.Value.Anticipator && i2.Reel == reel);
					if (animatedObject != null)
						Render.Anticipators.Remove(animatedObject);

					DoStopAnticipator(parameters, anticipator);
				}
			}
		}

		protected virtual void DoStopAnticipator(IReelActivatorParameters parameters, ReelAnticipatorInfo? anticipator)
		{
			// Compares the remaining records' IconId with this anticipator's icon; with an empty list, All is true, so
			// the stop event is sent.
			if (AnticipatorsByReels.All(a => a.HasValue && a.Value.IconId != anticipator.Value.IconId))
			{
				((ControlNode)anticipator.Value.Anticipator.Children[0]).PostStateMachineEvent(AnimationConvention.GetStopStateName());
			}
		}

		public virtual float AnimationDuration(IReelActivatorParameters parameters)
		{
			ReferenceNode node;
			// Reads the configured node directly, so a duration is available even before Start;
			// the result is 0 when the icon has no node or no start state.
			if (ReferencedObjects.TryGetValue(parameters.IconIndex, out node)
				&& node != null)
			{
				var controlNode = (ControlNode)node.Children[0];
				var animationName = AnimationConvention.GetStartStateName();
				if (controlNode.StateMachine.FindStateById(animationName) != null)
				{
					return controlNode.FindStateDuration(animationName);
				}
			}

			return 0f;
		}

		protected struct ReelAnticipatorInfo
		{
			public readonly int IconId;
			public readonly int ReelIndex;
			public readonly ReferenceNode Anticipator;

			public ReelAnticipatorInfo(int iconId, int reelIndex, ReferenceNode anticipator)
			{
				IconId = iconId;
				ReelIndex = reelIndex;
				Anticipator = anticipator;
			}
		}
	}
}
