/*
 * Builds the scatter-win action plans from an AnimationLinesData, in which entry 0 holds the lines
 * shown together and each later entry holds a batch of lines and icons played in turn.
 * BaseScatterSoundsAction and BaseScatterLineAnimationsAction override the base hooks and hand off
 * to StartLineSound and StartLineAnimations. The animation plan ends by calling the scatter
 * minigame component, so minigame actions start only after every line step has played.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Bonus;
using BRITEVEX.ReelsEngine;


namespace BRITEVEX.Machines.Games.Game040.Slot
{
    class SpinovationsActionPlanBuilder : BonusBlinkActionPlanBuilder
    {
        /// <summary>
        /// Drawable index that StartLineAnimations compares with IconIndex.DrawableIndex; only
        /// animated icons with this index get their state machine driven to anim_0.
        /// </summary>
        private const int ScatterIconIndex = 1;

        private readonly ReelEngine _engine;
        /// <summary>
        /// Its StartMiniGameActions is queued as the last step of every line animation plan.
        /// </summary>
        private readonly SpinovationsScatterMinigameComponent _minigameComponent;


        public SpinovationsActionPlanBuilder(ReelEngine engine, SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, ILineModel lineModel, IReelsLinesObject lineRenderer,
            string animationName, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator,
            List<int> wildIcons, List<int> scatterIcons, IWildEnumerator wildEnumerator, SpinovationsScatterMinigameComponent minigameComponent)

            : base(engine, slotEventDispatcher, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator,
            wildIcons, scatterIcons, wildEnumerator)
        {
            _engine = engine;
            _minigameComponent = minigameComponent;
        }


        protected override AbstractIntervalAction BaseScatterSoundsAction(ISpinConfig config, IReelSoundModel sounds, AnimationLinesData data)
        {
            // Uses the fixed anim_0 name for duration lookup and passes the base WildIcons, so
            // each line's sound comes from a non-wild icon where one exists; the spin sound is not
            // paused.
            return StartLineSound(engine, data, "anim_0", config.BlinkDuration, config.BlinkIterations, sounds, (WildIcons));
        }

        protected override AbstractIntervalAction BaseScatterLineAnimationsAction(List<List<int>> viewReels, ISpinConfig config, AnimationLinesData data)
        {
            return StartLineAnimations(lineRenderer, data, config.BlinkDuration, config.BlinkIterations);
        }

    /// <summary>
    /// Entry 0 gets the shared winning-lines sound, then each later entry adds its own play, wait
    /// and stop steps, all run in order; with nothing to play a zero-length EmptyIntervalAction is
    /// returned.
    /// </summary>
    private static AbstractIntervalAction StartLineSound(ReelEngine engine, AnimationLinesData animationData, string animation, float blinkDuration,
                                                                int blinkIterations, IReelSoundModel sounds, List<int> wildIcons = null, bool pauseSpinSound = false)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
            if (animationData[0].LinesBatch.Count != 0)
            {
              
                actions.AddRange(RegularWildActionPlans.Sounds.GetWinningLinesSoundAction(blinkDuration, blinkIterations, sounds, pauseSpinSound));
               
            }
            actions.AddRange(GetSingleLinesSoundActionList(engine, animationData, animation, blinkDuration, blinkIterations, wildIcons));
            if (actions.Count > 0)
            {
                return new SequenceInterval(actions);
            }
            return new EmptyIntervalAction(0);
        }
        private static IEnumerable<AbstractIntervalAction> GetSingleLinesSoundActionList(ReelEngine engine,
                                                                                                AnimationLinesData animationData, string animation, float blinkDuration,
                                                                                                    int blinkIterations, List<int> wildIcons)
        {
            List<AbstractIntervalAction> res = new List<AbstractIntervalAction>();
            for (int lineIterator = 1; lineIterator < animationData.Count; lineIterator++)
            {
                if (animationData[lineIterator].IconsBatch.Count != 00)
                {
                    float longestAnimationDuration = 0;
                    foreach (IconIndex icon in animationData[lineIterator].IconsBatch)
                    {
                        if (icon.IsAnimated)
                        {
                            // The node is always taken from reel 0 for this drawable, so the
                            // length read is reel 0's copy whichever reel the icon sits on.
                            AbstractNode node = engine.IconModel.Icon(0, icon.DrawableIndex).Children[0];
                            AbstractAction length;
                            if (node != null && ((ControlNode)node).Actions.TryGetValue(animation, out length) && ((AbstractIntervalAction)length).DurationInMilliseconds > longestAnimationDuration)
                            {
                                longestAnimationDuration = ((AbstractIntervalAction)length).DurationInMilliseconds;
                            }
                        }
                    }
                    // A value at or below 0.0001 means no animated icon had the named animation,
                    // so the wait falls back to one default blink's length, built with a null
                    // renderer only to read its duration.
                    longestAnimationDuration = longestAnimationDuration > 0.0001f ? longestAnimationDuration : ActionPlans.Line.Blink(null, blinkDuration, blinkIterations).DurationInMilliseconds;
                    // Example: drawables 3, 0, 3 with wild list 0 leave just 3, since Except also
                    // drops duplicates; if every icon is wild, the first icon's sound is used.
                    var iconsToPlay = animationData[lineIterator].IconsBatch.Select(p => p.DrawableIndex).Except(wildIcons).ToList();
                    int iconForPlayingSound = iconsToPlay.Count > 0 ? iconsToPlay[0] : animationData[lineIterator].IconsBatch[0].DrawableIndex;
                    var playerNode = engine.IconModel.GetIconSound(iconForPlayingSound);
                    res.Add(ActionPlans.Sounds.Play(playerNode));
                    // The sound runs for the longest animation time found and is stopped before
                    // the next entry's steps begin.
                    res.Add(ActionPlans.Delay(longestAnimationDuration));
                    res.Add(ActionPlans.Sounds.Stop(playerNode));
                }
            }
            return res;
        }

    /// <summary>
    /// Entry 0's lines are drawn with one default blink; each later entry resets its scatter icons,
    /// queues their anim_0 event, draws its lines, blinks for the scatter animation length or the
    /// default blink, then clears the lines.
    /// </summary>
    private AbstractIntervalAction StartLineAnimations(IReelsLinesObject renderer, AnimationLinesData animationData, float blinkDuration, int blinkIterations)
        {
            float lineAnimationDuration = 0;
            AbstractIntervalAction actionToPlayByDefault = ActionPlans.Line.Blink(renderer, blinkDuration, blinkIterations);

            List<AbstractIntervalAction> intervalActions = new List<AbstractIntervalAction>();
            if (animationData[0].LinesBatch.Count > 0)
            {
                intervalActions.Add(ActionPlans.Line.AddLinesToDraw(renderer, animationData[0].LinesBatch));
                intervalActions.Add(lineAnimationDuration > 0 ? new TimedIntervalAction(actionToPlayByDefault, lineAnimationDuration) : actionToPlayByDefault);
            }
            for (int lineIterator = 1; lineIterator < animationData.Count; lineIterator++)
            {
                // Reset per entry so each blink length comes only from that entry's own scatter
                // icons.
                lineAnimationDuration = 0;
                List<AbstractIntervalAction> tmpActions = new List<AbstractIntervalAction>();
      
                foreach (IconIndex icon in animationData[lineIterator].IconsBatch)
                {
                    if ((icon.IsAnimated) && (icon.DrawableIndex == ScatterIconIndex))
                    {
                        // Looked up on the icon's own reel, unlike the sound path, which reads
                        // reel 0.
                        AbstractNode node = _engine.IconModel.Icon(icon.Reel, ScatterIconIndex);
                        if (node.Children.Count > 0)
                        {
                            ControlNode scatter = node.Children[0] as ControlNode;
                            if (scatter != null)
                            {
                                // Sent while the plan is built, not while it plays, so the icon is
                                // back in its default state before anim_0's duration is read and
                                // before any queued step runs.
                                scatter.StateMachine.SendEvent(new ParamEvent<string>("default"));
                                BaseState iconState = scatter.StateMachine.FindStateById<BaseState>("anim_0");

                                // The longest anim_0 enter action among this entry's scatters sets
                                // the blink length; a missing state or enter action leaves the
                                // value unchanged.
                                if (iconState != null && iconState.EnterAction != null && iconState.EnterAction.DurationInMilliseconds > lineAnimationDuration)
                                    lineAnimationDuration = iconState.EnterAction.DurationInMilliseconds;
                                // The lambda captures this iteration's scatter, so each queued
                                // step fires anim_0 on its own icon.
                                tmpActions.Add(new FuncIntervalAction(() => scatter.StateMachine.SendEvent(new ParamEvent<string>("anim_0")), true));
                            }
                        }
                    }
                }
                intervalActions.Add(new ParallelInterval(tmpActions)); //needed because icon animates on reel stop in Surprise Spin and lineAnimationDuration are 0
                intervalActions.Add(ActionPlans.Line.AddLinesToDraw(renderer, animationData[lineIterator].LinesBatch));
                intervalActions.Add(lineAnimationDuration > 0 ? new TimedIntervalAction(actionToPlayByDefault, lineAnimationDuration) : actionToPlayByDefault);
                intervalActions.Add(ActionPlans.Line.ClearLines(renderer));
            }

            // Appended last so the minigame hand-off runs only after every entry's lines have been
            // drawn and cleared.
            intervalActions.Add(new FuncIntervalAction(() => _minigameComponent.StartMiniGameActions(), true));
         

            if (intervalActions.Count > 0)
            {
                return new SequenceInterval(intervalActions);
            }
            return new EmptyIntervalAction(0);
        }
    }
}
