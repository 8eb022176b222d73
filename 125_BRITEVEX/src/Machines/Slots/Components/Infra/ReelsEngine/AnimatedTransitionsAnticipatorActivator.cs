/*
 * Finds one anticipator control per reel under a container, named "reel_0", "reel_1" and so on,
 * and drives each one through state-machine events. Start sends the icon state for the animation
 * number, and Stop sends either the end state or the default state. A shared render icon per
 * animation number is shown on the first Start and set back to default when the matching Stops
 * bring its count to 0. Stop picks the end state only when the reel was marked both by Start and
 * by SetActivatedReel; ResetActivatedReels with reel 0 clears both marks and the immediate-stop
 * flag.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine
{
	public class AnimatedTransitionsAnticipatorActivator : IReelAnimationActivator
	{
		private readonly AbstractNode _anticipatorContainer;
		private readonly AnimatedTransitionsNameConvention _nameConvention;
		private readonly List<ControlNode> _anticipators;
		private List<bool> _activatedReels;
		private List<bool> _preActivatedReels;
		private bool _isImmediatelyStop;
		/// <summary>
		/// Number of Starts not yet matched by a Stop for each animation number; GetRenderIcon
		/// creates each entry at 0.
		/// </summary>
		private readonly Dictionary<int, int> _counters = new Dictionary<int, int>();
		/// <summary>
		/// Caches search results, null included, so each render icon name is searched only once.
		/// </summary>
		private readonly Dictionary<int, AbstractNode> _renderIconsCache = new Dictionary<int, AbstractNode>();

		public AnimatedTransitionsAnticipatorActivator(AbstractNode anticipatorContainer, int columns, AnimatedTransitionsNameConvention nameConvention)
		{
			// A null container leaves the lists null; Start and Stop then return early.
			if (anticipatorContainer == null)
			{
				return;
			}

			_anticipatorContainer = anticipatorContainer;
			_nameConvention = nameConvention;

			_anticipators = new List<ControlNode>(columns);
			_activatedReels = new List<bool>(columns);
			_preActivatedReels = new List<bool>(columns);
			for (var i = 0; i < columns; i++)
			{
				// A reel with no matching node stores null, which Start and Stop check before use.
				_anticipators.Add(anticipatorContainer.BfSearch<ControlNode>("reel_" + i));
				_activatedReels.Add(false);
				_preActivatedReels.Add(false);
			}
		}

		public void ResetActivatedReels(int reel)
		{
			// Calls for any reel other than 0 change nothing.
			if (reel != 0 || _activatedReels == null)
			{
				return;
			}
			_activatedReels = _activatedReels.Select(i => false).ToList();
			_preActivatedReels = _preActivatedReels.Select(i => false).ToList();
			_isImmediatelyStop = false;
		}

		public void SetImmediatelyStop()
		{
			// Until the next reset, SetActivatedReel is ignored, so Stop sends the default state
			// instead of the end state.
			_isImmediatelyStop = true;
		}

		public void SetActivatedReel(int reel)
		{
			if (!_isImmediatelyStop && _activatedReels != null)
			{
				_activatedReels[reel] = true;
			}
		}

		public ReelEngine Engine { get; set; }

		public void Start(IReelActivatorParameters parameters)
		{
			if (_preActivatedReels != null)
			{
				// The reel is marked even when it has no anticipator node.
				_preActivatedReels[parameters.ReelNumber] = true;
			}

			if (_anticipators == null || _anticipators[parameters.ReelNumber] == null)
			{
				return;
			}

			_anticipators[parameters.ReelNumber].StateMachine.SendEvent(
				new ParamEvent<string>(_nameConvention.GetIconStateName(parameters.AnimationNumber)));

			// GetRenderIcon runs before the counter is read because it creates the counter entry
			// on first lookup.
			var icon = GetRenderIcon(parameters.AnimationNumber);
			if (icon != null)
			{
				if (_counters[parameters.AnimationNumber] == 0)
				{
					((ControlNode)icon).StateMachine.SendEvent(new ParamEvent<string>("show"));
				}
				_counters[parameters.AnimationNumber]++;
			}
		}

		public void Stop(IReelActivatorParameters parameters)
		{
			if (_anticipators == null || _anticipators[parameters.ReelNumber] == null)
			{
				return;
			}

			var anticipator = _anticipators[parameters.ReelNumber];

			// A reel counts as activated only if both SetActivatedReel and Start marked it.
			var realActivatedReels = _activatedReels.Select((t, i) => t == _preActivatedReels[i] && t).ToList();

			// The event is sent only when some child state machine is not in its default state, so
			// a reel already at default receives nothing.
			if (anticipator.StateMachine.Children.Any(c => !((BaseState)c).GetActiveStates().Contains(c.FindStateById(_nameConvention.GetDefaultStateName()))))
			{
                anticipator.StateMachine.SendEvent(realActivatedReels[parameters.ReelNumber]
                    ? new ParamEvent<string>(_nameConvention.GetEndStateName())
                    : new ParamEvent<string>(_nameConvention.GetDefaultStateName()));
			}

			AbstractNode icon;
			if (_renderIconsCache.TryGetValue(parameters.AnimationNumber, out icon) && icon != null)
			{
				_counters[parameters.AnimationNumber]--;
				var counter = _counters[parameters.AnimationNumber];
				if (counter == 0)
				{
					((ControlNode)icon).StateMachine.SendEvent(new ParamEvent<string>("default"));
				}
				else if (counter < 0)
				{
					// More Stops than Starts would push the count below 0, so it is set back to 0
					// with no event.
					_counters[parameters.AnimationNumber] = 0;
				}
			}

			// Clears both marks for this reel so a later Start begins unmarked.
			_activatedReels[parameters.ReelNumber] = false;
			_preActivatedReels[parameters.ReelNumber] = false;
		}

		public float AnimationDuration(IReelActivatorParameters parameters)
		{
			AbstractAction action;
			// Returns milliseconds. It assumes the action is an interval action.
			if (_anticipators != null && parameters.ReelNumber < _anticipators.Count &&
			    _anticipators[parameters.ReelNumber] != null &&
			    _anticipators[parameters.ReelNumber].Actions.TryGetValue(
				    _nameConvention.GetIconStateName(parameters.AnimationNumber), out action))
			{
				return ((AbstractIntervalAction)action).DurationInMilliseconds;
			}
			return 0;
		}

		private AbstractNode GetRenderIcon(int iconNumber)
		{
			AbstractNode iconNode;
			if (_renderIconsCache.TryGetValue(iconNumber, out iconNode))
			{
				return iconNode;
			}
			iconNode = _anticipatorContainer.BfSearch(_nameConvention.GetRenderIconName(iconNumber));
			_renderIconsCache[iconNumber] = iconNode;
			_counters[iconNumber] = 0;
			return iconNode;
		}
	}
}
