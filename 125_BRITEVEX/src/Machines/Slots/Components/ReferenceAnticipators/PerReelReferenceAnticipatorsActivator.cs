/*
 * Shows border animations chosen by icon and reel together. At construction each configured scene
 * node is wrapped in a ReferenceNode. Start adds a draw entry to the render object and a running
 * record, and posts the start event only when that node is not already running. Stop removes one
 * running record and its draw entry for the reel, and posts the stop event once no other record
 * uses the node. Entries are placed by reel column plus a per-reel vertical offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
	public class PerReelReferenceAnticipatorsActivator : IReelAnimationActivator
	{
		/// <summary>
		/// Each tuple is icon id, reel number and the wrapping ReferenceNode; Start and Stop match
		/// on the first two items.
		/// </summary>
		private readonly List<Tuple<int, int, ReferenceNode>> _referencedObjects;
		private readonly List<ReelAnticipatorInfo?> _anticipatorsByReels;
		private readonly AnimationNameConvention _animationConvention;
		private readonly ReferenceAnticipatorsRenderObject _render;
		private readonly Vector2D _offset;
		/// <summary>
		/// Vertical offsets in symbol heights, indexed by reel number; there must be an entry for
		/// every reel that Start is called for.
		/// </summary>
		private readonly List<float> _offsetsByReels;


		public ReelEngine Engine { get; set; }

		public PerReelReferenceAnticipatorsActivator(List<Tuple<int, int, Monosyne.Scene.V3.ControlNode>> referencedObjects, AnimationNameConvention animationConvention, ReferenceAnticipatorsRenderObject render, Vector2D offset, List<float> offsetsByReels)
		{
			_animationConvention = animationConvention;
			_render = render;
			_offset = offset;
			_offsetsByReels = offsetsByReels;

			_referencedObjects = new List<Tuple<int, int, ReferenceNode>>();
			_anticipatorsByReels = new List<ReelAnticipatorInfo?>();

			foreach (var referencedObject in referencedObjects)
			{
				// The original control node is moved under a new ReferenceNode placed in its old
				// parent, so it becomes Children[0], which Start, Stop and AnimationDuration cast
				// and post events to; the parent must be a ContainerNode.
				var parent = (Monosyne.Scene.V3.ContainerNode)referencedObject.Item3.Parent;

				var referenceNode = new ReferenceNode(referencedObject.Item3.Game);

				parent.RemoveChild(referencedObject.Item3);

				referenceNode.AddChild(referencedObject.Item3);

				parent.AddChild(referenceNode);

				_referencedObjects.Add(new Tuple<int, int, ReferenceNode>(referencedObject.Item1, referencedObject.Item2, referenceNode));
			}
		}

		public void Start(IReelActivatorParameters parameters)
		{
			int iconId = parameters.IconIndex;

			// Icons with no configured border return here, before the reel number is read.
			if (_referencedObjects.All(o => o.Item1 != iconId))
				return;

			int reelNumber = parameters.ReelNumber;

			// A reel without a border for this icon has no anticipator and is ignored.
			var referencedObject = GetAnticipatorForReel(parameters, iconId, reelNumber, _referencedObjects);
			if (referencedObject == null)
				return;

			// Example: offset (100, 50), symbol size 200×150 and reel 2 with offset 0.5 give (100
			// + 400, 50 + 75) = (500, 125); Engine must already be set.
			var anticipator = new ReferenceAnticipator
			{
				Anticipator = referencedObject.Item3,
				Position = _offset + new Vector2D(reelNumber * Engine.InternalConfig.SymbolSize.X,
					Engine.InternalConfig.SymbolSize.Y * _offsetsByReels[reelNumber]),
				Reel = reelNumber
			};

			_render.Anticipators.Add(anticipator);

			// The start event is posted unless a running record already uses the same node.
			if (!_anticipatorsByReels.Any(a => a.HasValue && a.Value.Anticipator == referencedObject.Item3))
			{
				((Monosyne.Scene.V3.ControlNode)referencedObject.Item3.Children[0]).PostStateMachineEvent(_animationConvention.GetStartStateName());
			}

			_anticipatorsByReels.Add(new ReelAnticipatorInfo(iconId, reelNumber, referencedObject.Item3));
		}

		/// <summary>
		/// Find anticipator for reel
		/// </summary>
		/// <param name="parameters">Parameters with request information</param>
		/// <param name="iconId">Id of current icon</param>
		/// <param name="reel">Reel index</param>
		/// <param name="referencedObjects">Collections of available anticipators</param>
		/// <returns>Anticipator for current reel, or null when the reel has none</returns>
		protected virtual Tuple<int, int, ReferenceNode> GetAnticipatorForReel(IReelActivatorParameters parameters, int iconId, int reel, List<Tuple<int, int, ReferenceNode>> referencedObjects)
		{
			return referencedObjects.FirstOrDefault(o => o.Item1 == iconId && o.Item2 == parameters.ReelNumber);
		}

		public void Stop(IReelActivatorParameters parameters)
		{
			// An IconIndex of -1 matches any icon; only the first matching record is handled per
			// call, and FirstOrDefault yields null when nothing matches.
			var anticipator = _anticipatorsByReels.FirstOrDefault(a => a.HasValue
				&& a.Value.ReelIndex == parameters.ReelNumber
				&& (parameters.IconIndex == -1 || a.Value.IconId == parameters.IconIndex));

			if (anticipator.HasValue)
			{
				_anticipatorsByReels.Remove(anticipator);

				// The draw entry is matched by node and reel, so entries for the same node on
				// other reels stay drawn.
				var animatedObject = _render.Anticipators.FirstOrDefault(i => i.Anticipator == anticipator.Value.Anticipator && i.Reel == parameters.ReelNumber);

				if (animatedObject != null)
					_render.Anticipators.Remove(animatedObject);

				// The stop event is sent only when every remaining record has a value and uses a
				// different node; with an empty list, All is true.
				if (_anticipatorsByReels.All(a => a.HasValue && a.Value.Anticipator != anticipator.Value.Anticipator))
				{
					((Monosyne.Scene.V3.ControlNode)anticipator.Value.Anticipator.Children[0]).PostStateMachineEvent(_animationConvention.GetStopStateName());
				}
			}
		}

		public float AnimationDuration(IReelActivatorParameters parameters)
		{
			// Only a running record counts here, so before Start for this reel the result is 0, as
			// it also is when the node has no start state.
			var anticipator = _anticipatorsByReels.FirstOrDefault(a => a.HasValue
					&& a.Value.ReelIndex == parameters.ReelNumber
					&& (parameters.IconIndex == -1 || a.Value.IconId == parameters.IconIndex));

			if (anticipator.HasValue)
			{
				var node = (Monosyne.Scene.V3.ControlNode)anticipator.Value.Anticipator.Children[0];
				var stateName = _animationConvention.GetStartStateName();
				if (node.StateMachine.FindStateById(stateName) != null)
				{
					return node.FindStateDuration(stateName);
				}
			}
			return 0;
		}

		public struct ReelAnticipatorInfo
		{
			public readonly int IconId;
			public readonly int ReelIndex;
			public readonly Monosyne.Scene.V3.AbstractNode Anticipator;

			public ReelAnticipatorInfo(int iconId, int reelIndex, Monosyne.Scene.V3.AbstractNode anticipator)
			{
				IconId = iconId;
				ReelIndex = reelIndex;
				Anticipator = anticipator;
			}
		}
	}
}
