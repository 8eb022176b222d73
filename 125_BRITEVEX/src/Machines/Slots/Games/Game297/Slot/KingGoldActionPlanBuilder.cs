/*
 * Builds the action plan played when anticipated reels stop, adding a gold wave when the last reel
 * shows the first configured wild icon. BuildStopAnticipatedSpinPlan waits for the engine's stop
 * event. If GetWildFeatureIndex finds that icon, it appends a sequence that waits for the wild
 * node's "anim_N" state, starts the reel-by-reel gold conversion on a separate activator, waits
 * for the "show" state and returns the node to "default". The constructor slows the show action,
 * and the gold plan rescales icon transitions to fit inside it. Each WaitAction is released by a
 * handler that then unsubscribes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.IO;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Components;
using Newtonsoft.Json;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.ReelsEngine;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Game297.Slot
{
	public class KingGoldActionPlanBuilder : RegularWildActionPlanBuilder
	{
		private const string AnimStateTemplate = "anim_{0}";
		private const string ShowStateName = "show";
		private const int GoldIconIncrement = 4;
		/// <summary>
		/// Milliseconds used as the pause after the wave, as the pause between reels inside it, and
		/// once per reel in the scale formula.
		/// </summary>
		private const int Delay = 100;
		/// <summary>
		/// Milliseconds subtracted from the show duration in both time-scale formulas.
		/// </summary>
		private const float WildToWaveTimeShift = 625f;

		private readonly ControlNode _wildFeatureObject;
		private readonly float _goldenWaveDuration;
		private readonly int _toGoldTransitionDuration;
		private readonly float _blinkDuration;
		private readonly float _goldenWaveTimeScale;
		private readonly int[] _iconsToBecomeWild;
		private readonly ContainerNode _icons;
		private readonly ActionActivator _activator;

		private WaitAction _waitForGoldenWaveStartAction;
		private WaitAction _waitForGoldenWaveEndAction;
		private WaitAction _waitForSlotStopAction;

		/// <summary>
		/// Row of the first wild icon on the last reel, or -1; set on each stop plan and used to
		/// name the "anim_N" state.
		/// </summary>
		private int _wildFeatureIndex;

		public KingGoldActionPlanBuilder(ReelEngine engine, ISlotEventDispatcher slotEventDispatcher, ILineModel lineModel, IReelsLinesObject lineRenderer,
			string animationName, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, 
			IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons,
			IWildEnumerator wildEnumerator, ContainerNode rootScene, ContainerNode icons, int[] iconsToBecomeWilds,
			IFramePulse pulse)
			: base(engine, slotEventDispatcher, lineModel, lineRenderer, animationName, anticipatorActivator,
				wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
		{
			// Runs the gold conversion on the frame pulse apart from the returned sequence, so
			// that sequence can go straight on to wait for the show state.
			_activator = new ActionActivator(pulse, null);
			_iconsToBecomeWild = iconsToBecomeWilds;
			_icons = icons;
			_wildFeatureObject = rootScene.FindById<ControlNode>("wild");
			_goldenWaveDuration = _wildFeatureObject.StateMachine.FindStateById(ShowStateName).EnterAction.DurationInMilliseconds;
			// Takes the first icon that turns wild as the model for all of them, so the array must
			// not be empty; a 400 ms transition becomes 440.
			_toGoldTransitionDuration = (int)Math.Round(GetIconAnimDuration(_iconsToBecomeWild[0], "transition") * 1.1f);
			_blinkDuration = GetIconAnimDuration(_iconsToBecomeWild[0], "blink");

			var t = _wildFeatureObject.Actions.First(a => a.Key.ToString().Contains(ShowStateName)).Value;
			// With TimeScale 1, show 1625 ms and blink 500 ms: 500 / (1625 - 625) = 0.5, so the
			// scale is 1 / 1.5 ≈ 0.667.
			_goldenWaveTimeScale = t.TimeScale / (_blinkDuration / (_goldenWaveDuration - WildToWaveTimeShift) + t.TimeScale);
			// Written back onto the show action; BuildBecomeGoldAction divides by this same value.
			t.TimeScale = _goldenWaveTimeScale;
		}

		public override AbstractIntervalAction BuildStopAnticipatedSpinPlan(List<List<int>> viewReels, IAnticipationConfig config, ISpinConfig spinConfig, IReelSoundModel sounds)
		{
			_waitForSlotStopAction = new WaitAction();

			// The subscription runs when the sequence starts, not at build time, so an earlier
			// stop event cannot release the wait.
			var actions = new List<AbstractIntervalAction>
			{
				new FuncIntervalAction(() => { engine.SlotsStoped += EngineOnSlotsStoped; }),
				ActionPlans.Spin.AnticipationSpinStop(engine, viewReels, config, spinConfig, anticipatorActivator, sounds, false),
				_waitForSlotStopAction,
				ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound())
			};

			// Decided at build time from the final view reels.
			_wildFeatureIndex = GetWildFeatureIndex(viewReels);

			if (_wildFeatureIndex >= 0)
			{
				actions.Add(CreateAndAddGoldenWaveAnimation(viewReels));
				actions.Add(ActionPlans.Delay(Delay));
			}

			return (new Sequence(actions)).AsInterval();
		}

		private static AbstractIntervalAction StartAnimationOnIcon(ReelEngine reelEngine, int reelIndex, int lineIndex, string animation)
		{
			return new FuncIntervalAction(() =>
			{
				// The entity is fetched when the action runs, and empty positions are skipped.
				var entity = reelEngine.GetStopedEntity(reelIndex, lineIndex);

				if (entity != null)
				{
					reelEngine.StartAnimation(entity, animation);
				}
			});
		}

		private static AbstractIntervalAction StopAnimationOnIcon(ReelEngine reelEngine, int reelIndex, int lineIndex, string animation)
		{
			return new FuncIntervalAction(() =>
			{
				var entity = reelEngine.GetStopedEntity(reelIndex, lineIndex);

				if (entity != null)
				{
					reelEngine.StopAnimation(entity, animation);
				}
			});
		}

		/// <summary>
		/// Finds the icon's node through the icon_/anim_ naming convention and reads the named
		/// action's length in milliseconds.
		/// </summary>
		private float GetIconAnimDuration(int iconIndex, string animName)
		{
			return
				((AbstractIntervalAction)
					((ControlNode)
						this._icons.FindById(new DefaultIconNameConvention("icon_", "anim_").GetName(iconIndex, true))).Actions[animName]).DurationInMilliseconds;
		}

		/// <summary>
		/// A one-shot handler that releases the stop wait and detaches so later stops do not touch
		/// a newer wait.
		/// </summary>
		private void EngineOnSlotsStoped()
		{
			_waitForSlotStopAction.Skip = true;
			engine.SlotsStoped -= EngineOnSlotsStoped;
		}

		private SequenceInterval CreateAndAddGoldenWaveAnimation(IReadOnlyList<List<int>> viewReels)
		{
			var goldenWaveActions = new List<AbstractIntervalAction>();

			_waitForGoldenWaveStartAction = new WaitAction();

			// Handlers are attached while the plan is built, before any of it plays.
			_wildFeatureObject.StateMachine.FindStateById<AbstractState>(string.Format(AnimStateTemplate, _wildFeatureIndex))
				.EnterAction.Done += SkipWaitForGoldenWaveStartAction;

			_waitForGoldenWaveEndAction = new WaitAction();

			_wildFeatureObject.StateMachine.FindStateById<AbstractState>(string.Format(ShowStateName)).EnterAction.Done += SkipWaitForGoldenWaveEndAction;

			goldenWaveActions.Add(_waitForGoldenWaveStartAction);
			var goldAction = BuildBecomeGoldAction(viewReels);
			goldenWaveActions.Add(new FuncIntervalAction(() =>
			{
				_activator.Action = goldAction;
				_activator.Start();
			}));
			goldenWaveActions.Add(_waitForGoldenWaveEndAction);
			goldenWaveActions.Add(
				new FuncIntervalAction(
					() => _wildFeatureObject.StateMachine.SendEvent(new ParamEvent<string>("default"))));

			return new SequenceInterval(goldenWaveActions);
		}

		private AbstractIntervalAction BuildBecomeGoldAction(IReadOnlyList<List<int>> viewReels)
		{
			var reels = viewReels.Count - 1;
			// With five reels (reels = 4), transition 440, show 1625 and scale 0.667: 2437.5 - 625
			// - 500 + 400 = 1712.5, and 1760 / 1712.5 ≈ 1.028.
			var scale = 1 / ((_goldenWaveDuration / _goldenWaveTimeScale - WildToWaveTimeShift - _blinkDuration + reels * Delay) / (reels * _toGoldTransitionDuration));
			var actions = new List<AbstractIntervalAction>();
			// Half a scaled transition; for the example, 440 / 2.056 ≈ 214 ms.
			var delay = (int)Math.Round(_toGoldTransitionDuration / (scale * 2));

			// Walks from the last reel to the first, so the wave moves right to left.
			for (var r = reels; r >= 0; r--)
			{
				// Loop counters are copied so each closure keeps its own reel and row.
				var reel = r;
				var replaceAnimActions = new List<AbstractIntervalAction>();
				var stopAnimActions = new List<AbstractIntervalAction>();

				for (var i = 0; i < viewReels[r].Count; i++)
				{
					if (_iconsToBecomeWild.Contains(viewReels[r][i]))
					{
						var line = i;
						((ControlNode)engine.IconModel.Icon(reel, viewReels[r][i], true)).Actions["transition"].TimeScale = scale;
						replaceAnimActions.Add(StartAnimationOnIcon(engine, reel, line, "transition"));
						// Queues an empty-named animation for the same positions, started after
						// the force update.
						stopAnimActions.Add(StartAnimationOnIcon(engine, reel, line, string.Empty));
					}
				}

				if (replaceAnimActions.Count > 0)
				{
					actions.Add(new ParallelInterval(replaceAnimActions));
				}

				// The first reel handled, the last one, gets no pauses; every later reel waits
				// before and after its update.
				if (reel != reels)
				{
					actions.Add(ActionPlans.Delay(delay));
				}

				// Applies the increment to this reel's matching icons once its transitions have
				// started.
				actions.Add(new FuncIntervalAction(() => KingGoldReelEngineExtension.ForceUpdate(engine,
					_iconsToBecomeWild, reel, GoldIconIncrement)));

				if (reel != reels)
				{
					actions.Add(ActionPlans.Delay(Delay));
				}

				if (stopAnimActions.Count > 0)
				{
					actions.Add(new ParallelInterval(stopAnimActions));
				}

				if (reel == 0)
				{
					// Leaves the blink playing for its full length before BuildStopBlinkingAction
					// stops it.
					actions.Add(ActionPlans.Delay(_blinkDuration));
				}
			}

			actions.Add(BuildStopBlinkingAction(viewReels));

			return new SeriesAction(actions);
		}

		/// <summary>
		/// Stops the empty-named animation on every converted position at once, using the same icon
		/// match as the gold plan.
		/// </summary>
		private AbstractIntervalAction BuildStopBlinkingAction(IReadOnlyList<List<int>> viewReels)
		{
			var actions = new List<AbstractIntervalAction>();

			for (var r = viewReels.Count - 1; r >= 0; r--)
			{
				var reel = r;
				for (var i = 0; i < viewReels[r].Count; i++)
				{
					if (_iconsToBecomeWild.Contains(viewReels[r][i]))
					{
						var line = i;

						actions.Add(StopAnimationOnIcon(engine, reel, line, string.Empty));
					}
				}
			}

			return new ParallelInterval(actions);
		}

		private void SkipWaitForGoldenWaveStartAction()
		{
			if (_waitForGoldenWaveStartAction == null || _wildFeatureObject == null || _wildFeatureObject.StateMachine == null)
			{
				return;
			}

			_waitForGoldenWaveStartAction.Skip = true;

			var state = _wildFeatureObject.StateMachine.FindStateById<AbstractState>(string.Format(AnimStateTemplate, _wildFeatureIndex));
			if (state == null || state.EnterAction == null)
			{
				return;
			}

			// Detaches after the first completion, looking the state up again with the current
			// _wildFeatureIndex.
			state.EnterAction.Done -= SkipWaitForGoldenWaveStartAction;
		}

		private void SkipWaitForGoldenWaveEndAction()
		{
			if (_waitForGoldenWaveStartAction == null || _wildFeatureObject == null || _wildFeatureObject.StateMachine == null)
			{
				return;
			}

			_waitForGoldenWaveEndAction.Skip = true;

			var state = _wildFeatureObject.StateMachine.FindStateById<AbstractState>(ShowStateName);
			if (state == null || state.EnterAction == null)
			{
				return;
			}

			state.EnterAction.Done -= SkipWaitForGoldenWaveEndAction;
		}

		private int GetWildFeatureIndex(IReadOnlyList<List<int>> viewReels)
		{
			// The result is -1 when the last reel has no wild icon, and also when it holds only
			// wild ids other than the first.
			if (!viewReels[viewReels.Count-1].Any(i => WildIcons.Contains(i)))
			{
				return -1;
			}

			return viewReels[viewReels.Count-1].IndexOf(WildIcons[0]);
		}
	}
}
