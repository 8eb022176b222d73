/*
 * Blinks one batch of win lines while animating its icons, letting wild icons that are not
 * animated set the timing. Build produces one sequence: start each animated icon, draw the batch's
 * lines, blink, stop every icon in the batch, then clear the lines. The blink runs for the longest
 * icon animation found, or for the config's own duration and iterations when none is found.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.ExpandableWilds
{
	internal class SingleLineBlinkAction : Slots.Components.Actions.Lines.SingleLineBlinkAction
	{
		private readonly AnimationLinesDataItem _animationData;
		private readonly List<int> _wildIcons;
		private readonly IReelAnimationActivator _wildActivator;

		/// <summary>
		/// After a non-animated wild sets the timing, later animated icons can no longer lengthen
		/// it. Because this field is never reset, the flag also carries over into later Build
		/// calls.
		/// </summary>
		private bool _ignoreIconDuration;

		public SingleLineBlinkAction(ReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, AnimationLinesDataItem animationData, List<int> wildIcons, IReelAnimationActivator wildActivator)
			: base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, null)
		{
			_animationData = animationData;
			_wildIcons = wildIcons;
			_wildActivator = wildActivator;			
		}

		protected override AbstractIntervalAction Build()
		{
			List<AbstractIntervalAction> actions = new System.Collections.Generic.List<AbstractIntervalAction>();

			float maxTime = 0;
			AbstractIntervalAction lineBlinking = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations, false);

			foreach (IconIndex icon in _animationData.IconsBatch)
			{
				// Non-animated icons are never started. A wild among them overwrites maxTime
				// rather than taking the maximum. Example: an animated icon at 1200 ms followed by
				// a wild lasting 800 ms gives a blink of 800 ms.
				if (!icon.IsAnimated)
				{
					if (_wildIcons.Contains(icon.DrawableIndex))
					{
						maxTime = _wildActivator.AnimationDuration(new ReelActivatorParameters(icon.Reel, icon.Line, icon.DrawableIndex, WildActivator.CycleAnimation));
						_ignoreIconDuration = true;
					}
					continue;
				}
				
				var node = Engine.IconModel.Icon(0, icon.DrawableIndex, true);
				AbstractAction a;
				// The duration is only considered when the icon node exists and has a registered
				// action, and only while no wild has fixed the timing.
				if (node != null && ((ControlNode)node).Actions.TryGetValue(string.Empty, out a)
					&& ((AbstractIntervalAction)a).DurationInMilliseconds > maxTime && !_ignoreIconDuration)
					maxTime = ((AbstractIntervalAction)a).DurationInMilliseconds;

				actions.Add(StartAnimationOnIcon(icon.Reel, icon.Line));
			}

			actions.Add(AddDrawableLines(_animationData.LinesBatch));
			// A positive maxTime wraps the blink in a TimedIntervalAction of that length. At zero,
			// the blink runs with Config.BlinkDuration and Config.BlinkIterations.
			actions.Add(maxTime > 0
				? new TimedIntervalAction(lineBlinking, maxTime)
				: lineBlinking);

			// Stop is issued for every icon in the batch, including the ones skipped when
			// starting.
			actions.AddRange(_animationData.IconsBatch.Select(iconIndex => StopAnimationOnIcon(iconIndex.Reel, iconIndex.Line)));
			actions.Add(new ClearLinesAction(LineRenderer));

			return new SequenceInterval(actions);
		}
	}
}
