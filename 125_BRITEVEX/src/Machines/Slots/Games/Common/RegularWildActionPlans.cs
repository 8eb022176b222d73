/*
 * Static helpers that produce interval actions for the wild action plan builder: a reel-stop
 * sequence that plays each reel's stop sound, the sound sequences that accompany win animations,
 * and a fade-out of drawn line alpha. Sound timing follows the builder's data layout, where item 0
 * of AnimationLinesData holds the paylines and later items hold highlighted icons.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using BRITEVEX.ReelsEngine;
using LineRenderUtils = BRITEVEX.Machines.Slots.Components.Utils.LineRenderUtils;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public static class RegularWildActionPlans
	{
		public static class Spin
		{
			/// <summary>
			/// Stop sounds are tied to the engine's ReelDirectionChange event, not to the per-reel
			/// callback. The handlers are attached when the sequence starts and both are removed on
			/// the next SlotsStoped event, so they last for one stop.
			/// </summary>
			public static AbstractIntervalAction ReelAction(ReelEngine engine, IReelSoundModel sounds, int reelsCount, int reelsDelay, System.Action<int> reelsNumberChange)
			{
				var actions = new List<AbstractIntervalAction>();
				System.Action<int> playstop = (int reel) => {
					var sound = sounds.GetStopReelSound(reel);
					if (sound != null)
					{
						sound.Play();
					}
				};
				// Declared before it is assigned so the lambda can remove itself from SlotsStoped.
				System.Action unsubscribe = null;
				unsubscribe = () => {
					engine.ReelDirectionChange -= playstop;
					engine.SlotsStoped -= unsubscribe;
				};
				actions.Add(new FuncIntervalAction(() => {
					engine.ReelDirectionChange += playstop;
					engine.SlotsStoped += unsubscribe;
				}, true));
				actions.Add(ActionPlans.Spin.ReelAction(reelsCount, reelsDelay, reelsNumberChange));
				return new SequenceInterval(actions);
			}
			
			public static AbstractIntervalAction RegularSpinStop(ReelEngine engine, int delay, List<List<int>> viewReels, IReelSoundModel sounds)
			{
				// Each reel is stopped on its own column, viewReels[reel], and then the plan waits
				// for the whole slot to stop.
				return new Sequence(new List<AbstractIntervalAction>
				{
					ReelAction(engine, sounds, engine.ReelConfig.ReelCount, delay, (int reel) => engine.Stop(reel, viewReels[reel])),
					ActionPlans.Spin.WaitForSlotStop(engine)
				}).AsInterval();
			}
		}

		public static class Sounds
		{
			/// <summary>
			/// When item 0 has paylines, the spin sound ends and the win sound plays for one blink
			/// cycle. One icon sound then follows for each later item that has icons. If nothing
			/// was added, a zero-length action is returned.
			/// </summary>
			public static AbstractIntervalAction StartLineSound(ReelEngine engine, AnimationLinesData animationData, string animation, float blinkDuration, int blinkIterations, IReelSoundModel sounds, List<int> wildIcons, bool pauseSpinSound = false)
			{
				var actions = new List<AbstractIntervalAction>();

				if (animationData[0].LinesBatch.Count != 0)
				{
					actions.AddRange(GetWinningLinesSoundAction(blinkDuration, blinkIterations, sounds, pauseSpinSound));
				}
				actions.AddRange(GetSingleLinesSoundActionList(engine, animationData, animation, blinkDuration, blinkIterations, wildIcons));
				if (actions.Count > 0)
				{
					return new SequenceInterval(actions);
				}
				return new EmptyIntervalAction(0f);
			}

			public static List<AbstractIntervalAction> GetWinningLinesSoundAction(float blinkDuration, int blinkIterations, IReelSoundModel sounds, bool pauseSpinSound = false)
			{
				var actions = new List<AbstractIntervalAction>();

				// A Blink action is built only to read its duration, so the win sound lasts
				// exactly as long as the line blinking.
				var blinkAction = ActionPlans.Line.Blink(null, blinkDuration, blinkIterations);
				var actionDuration = blinkAction.DurationInMilliseconds;
				actions.Add(pauseSpinSound ? ActionPlans.Sounds.Pause(sounds.GetStartSpinSound()) : ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()));
				actions.Add(ActionPlans.Sounds.Play(sounds.GetWinSound()));
				actions.Add(ActionPlans.Delay(actionDuration));
				actions.Add(ActionPlans.Sounds.Stop(sounds.GetWinSound()));

				return actions;
			}

			public static List<AbstractIntervalAction> GetSingleLinesSoundActionList(ReelEngine engine, AnimationLinesData animationData, string animation, float blinkDuration, int blinkIterations, List<int> wildIcons)
			{
				var actions = new List<AbstractIntervalAction>();
				// Starts at 1 because item 0 is the payline batch, which is handled by
				// GetWinningLinesSoundAction.
				for (int i = 1; i < animationData.Count; ++i)
				{
					if (animationData[i].IconsBatch.Count != 0)
					{
						// Each sound lasts as long as the longest named animation among the item's
						// animated icons; if none has one and the duration stays 0, the blink
						// duration is used.
						var actionDuration = 0f;

						foreach (var iconIndex in animationData[i].IconsBatch)
						{
							if (!iconIndex.IsAnimated)
							{
								continue;
							}

							var icon = engine.IconModel.Icon(0, iconIndex.DrawableIndex, true);
							if (icon != null && icon.Actions.TryGetValue(animation, out var action) && action.DurationInMilliseconds > actionDuration)
							{
								actionDuration = action.DurationInMilliseconds;
							}
						}

						actionDuration = actionDuration > 0.0001f ? actionDuration : ActionPlans.Line.Blink(null, blinkDuration, blinkIterations).DurationInMilliseconds;

						// The sound comes from the first non-wild symbol, so symbols [10, 3, 3]
						// with wild 10 give 3; an all-wild item falls back to its first symbol.
						var indexesExceptWild = new List<int>(animationData[i].IconsBatch.Select(p => p.DrawableIndex).Except(wildIcons));
						var actualIndex = indexesExceptWild.Count > 0 ? indexesExceptWild[0] : animationData[i].IconsBatch[0].DrawableIndex;

						var sound = engine.IconModel.GetIconSound(actualIndex);
						actions.Add(ActionPlans.Sounds.Play(sound));
						actions.Add(ActionPlans.Delay(actionDuration));
						actions.Add(ActionPlans.Sounds.Stop(sound));
					}
				}

				return actions;
			}
		}

		public static class Line
		{
			/// <summary>
			/// Fades the drawn lines from alpha 255 to 0 over blinkDuration; at the halfway point,
			/// 255 + (0 - 255) * 0.5 = 127.5, which the cast turns into 127.
			/// </summary>
			public static AbstractIntervalAction EndBlink(IReelsLinesObject renderer, float blinkDuration)
			{
				System.Action<byte> valueChange = (byte alpha) => LineRenderUtils.UpdateDrawableLinesAlpha(renderer, alpha);
				var alphaInterpolate = new InterpolateIntervalAction<byte>().WithParameters(blinkDuration, 255, 0, (v1, v2, amount) => (byte) (v1 + (v2 - v1) * amount));
				alphaInterpolate.ValueChange += valueChange;

				return alphaInterpolate;
			}
		}
	}
}
