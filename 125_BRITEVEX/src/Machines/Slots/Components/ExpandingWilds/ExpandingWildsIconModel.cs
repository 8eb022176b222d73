/*
 * Builds, per wild id, one looping wrapper node and one expand wrapper per row. It finds each
 * named node in the icon container, moves it into a ReferenceModelNode placed in the same slot and
 * renames its collected animation to the convention's loop or expand action name. Lookups by
 * animation name, or by the action currently playing, then return the matching wrapper. Expand
 * sounds come from a table keyed by wild id.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using ReelsEngine;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
	internal class ExpandingWildsIconModel : SymbolIconModel
	{
		#region properties

		public IExpandingWildNameConvention NameConvention { get; private set; }
		/// <summary>
		/// Holds only ids that received both a loop node and at least one expand node; sound lookup
		/// and the render system treat exactly these as expanding wilds.
		/// </summary>
		public int[] ExpandingWilds { get; private set; }

		/// <summary>
		/// Each entry holds the wild id, the row and the wrapper node.
		/// </summary>
		protected readonly List<Tuple<int, int, ReferenceModelNode>> ExpandingIcons = new List<Tuple<int, int, ReferenceModelNode>>();
		protected readonly Dictionary<int, ReferenceModelNode> LoopIcons = new Dictionary<int, ReferenceModelNode>();
		protected readonly Dictionary<int, SoundPlayerNode> ExpandSounds = new Dictionary<int, SoundPlayerNode>();

		#endregion

		#region public methods

		public ExpandingWildsIconModel(ContainerNode icons, ContainerNode sounds, IExpandingWildNameConvention nameConvention, string animationName, IEnumerable<int> wilds, int rowCount, List<Symbol> symbols = null) : base(icons, sounds, nameConvention, symbols, animationName)
		{
			var wildsList = wilds.ToList();
			NameConvention = nameConvention;

			foreach (var wildId in wildsList)
			{
				var wildIcon = icons.FindById<ControlNode>(nameConvention.GetLoopName(wildId));
				if (wildIcon == null)
				{
					continue;
				}

				var expandingIcons = new Dictionary<int, ControlNode>();

				// Rows without an expand node are skipped, so a wild can have expand wrappers for
				// only some rows.
				for (var j = 0; j < rowCount; j++)
				{
					var expandingIcon = icons.FindById<ControlNode>(nameConvention.GetExpandName(wildId, j));
					if (expandingIcon == null)
					{
						continue;
					}

					expandingIcons.Add(j, expandingIcon);

					var expandSoundName = nameConvention.GetExpandSoundName(wildId);
					var expandSoundIcon = sounds.FindById<AbstractNode>(expandSoundName);
					// The sound is looked up on every row found, but only the first hit per wild
					// is stored. The stored player is null if that node holds no SoundPlayerNode.
					if (expandSoundIcon != null && !ExpandSounds.ContainsKey(wildId))
					{
						ExpandSounds.Add(wildId, expandSoundIcon.FindByType<SoundPlayerNode>().FirstOrDefault());
					}
				}

				// A wild with a loop node but no expand nodes is dropped: its loop node stays
				// unwrapped and its id stays out of ExpandingWilds.
				if (!expandingIcons.Any())
				{
					continue;
				}

				var loopWrap = new ReferenceModelNode(wildIcon.Game, 0);
				ProcessWildIcon(wildIcon, loopWrap, animationName, nameConvention.GetLoopActionName());
				LoopIcons.Add(wildId, loopWrap);

				foreach (var expandingIcon in expandingIcons)
				{
					var expandingWrap = new ReferenceModelNode(wildIcon.Game, 0);
					ProcessWildIcon(expandingIcon.Value, expandingWrap, animationName, nameConvention.GetExpandActionName());
					ExpandingIcons.Add(new Tuple<int, int, ReferenceModelNode>(wildId, expandingIcon.Key, expandingWrap));
				}

			}

			ExpandingWilds = LoopIcons.Select(i => i.Key).ToArray();

			// Runs over the input list, so a dropped id just passes an empty sequence.
			OptimizeWildsDecoders(wildsList);
		}

		private void OptimizeWildsDecoders(IEnumerable<int> wilds)
		{
			foreach (var id in wilds)
			{
				SceneObjectsOptimizer.RemoveDuplicatedDecoders(ExpandingIcons.Where(i => i.Item1 == id).Select(i => i.Item3));
			}
		}

		private void ProcessWildIcon(ControlNode icon, ReferenceModelNode wrap, string oldAnimationName, string newAnimationName)
		{
			var slot = (ContainerNode)icon.Parent;
			slot.RemoveChild(icon);
			wrap.AddChild(icon);
			slot.AddChild(wrap);

			CollectNamedActions(icon, wrap, oldAnimationName, newAnimationName);
		}

		private void CollectNamedActions(ControlNode icon, ReferenceModelNode wrap, string oldAnimationName, string newAnimationName)
		{
			// The animation is collected as a parallel action under the old name and stored under
			// the new one. For the loop name it is wrapped in a RepeatInterval, and for the expand
			// name it is kept as collected.
			var originalAction = icon.CollectParallelAction(oldAnimationName);
			icon.Actions.Remove(oldAnimationName);
			icon.Actions.Add(newAnimationName, originalAction);
			if (newAnimationName == NameConvention.GetLoopActionName())
			{
				icon.Actions[newAnimationName] = new RepeatInterval(originalAction, 0);
			}
			else
			{
				icon.Actions[newAnimationName] = originalAction;
			}
		}

		/// <summary>
		/// An expand lookup must match both id and row, while a loop lookup ignores the row. A null
		/// name or any other name returns null.
		/// </summary>
		public ReferenceModelNode Icon(int iconIndex, int lineIndex, string animationName = null)
		{
			if (animationName == null)
			{
				return null;
			}

			if (animationName == NameConvention.GetExpandActionName())
			{
				var icon = ExpandingIcons.FirstOrDefault(i => i.Item1 == iconIndex && i.Item2 == lineIndex);
				if (icon == null) return null;
				return icon.Item3;
			}

			if (animationName == NameConvention.GetLoopActionName())
			{
				if (iconIndex < 0 || !LoopIcons.ContainsKey(iconIndex))
				{
					return null; 
				}
				return LoopIcons[iconIndex];
			}

			return null;
		}

		/// <summary>
		/// Finds which wrapper owns the action now playing. The loop wrapper is checked first and
		/// sets isLoop, then the expand wrapper for this id and row. The id must be a key of
		/// LoopIcons, or the indexer throws KeyNotFoundException; the render system checks
		/// ExpandingWilds before calling.
		/// </summary>
		public ReferenceModelNode Icon(int iconIndex, int lineIndex, AbstractIntervalAction determiningAction, out bool isLoop)
		{
			isLoop = false;

			var wildIcon = LoopIcons[iconIndex];
			if (wildIcon.FindByControl().Actions.ContainsValue(determiningAction))
			{
				isLoop = true;
				return wildIcon;
			}

			foreach (var wild in ExpandingIcons)
			{
				if (wild.Item1 != iconIndex || wild.Item2 != lineIndex)
				{
					continue;
				}

				var mesh = wild.Item3;
				var control = mesh.FindByControl();
				foreach (var controlAction in control.Actions)
				{
					if (controlAction.Value == determiningAction)
					{
						return mesh;
					}
				}
			}

			return null;
		}

		protected override SoundPlayerNode GetIconSoundInternal(int iconIndex)
		{
			// Expanding wilds never fall back to the base sound; one with no stored expand sound
			// gets null.
			if (ExpandingWilds.Contains(iconIndex))
			{
				return ExpandSounds.ContainsKey(iconIndex) ? ExpandSounds[iconIndex] : null;
			}

			return base.GetIconSoundInternal(iconIndex);
		}

		#endregion
	}
}
