/*
 * Extends the regular wild plan builder so reel stop sounds follow ReelDirectionChange during a
 * regular stop, and start-spin sounds still playing are stopped before scatter, bonus and win-line
 * sounds. Each override wraps the base plan in a SequenceInterval with its own steps before or
 * around it. The slot state is checked while a plan is built, so sound stopping is skipped in free
 * spins and gift free spins.
 */
using System.Collections.Generic;
using System.Linq;

using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Tools;

using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;

using BRITEVEX.ReelsEngine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Games.Game049.Slot
{
    class CashCreaturesActionPlanBuilder : RegularWildActionPlanBuilder
    {
        /// <summary>
        /// Read each time a sound-stopping plan is built, not when it plays.
        /// </summary>
        private readonly SlotStateProvider _slotState;

        public CashCreaturesActionPlanBuilder(
            ReelEngine engine,
            SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            string animationName,
            IReelAnimationActivator anticipatorActivator,
            IReelAnimationActivator wildActivator,
            IReelAnimationActivator featureActivator,
            List<int> wildIcons,
            List<int> scatterIcons,
            IWildEnumerator wildEnumerator,
            SlotStateProvider slotState)
                : base(
                    engine,
                    slotEventDispatcher,
                    lineModel,
                    lineRenderer,
                    animationName,
                    anticipatorActivator,
                    wildActivator,
                    featureActivator,
                    wildIcons,
                    scatterIcons,
                    wildEnumerator)
        {
            _slotState = slotState;
        }

        public override Monosyne.Actions.Interval.AbstractIntervalAction BuildStopRegularSpinPlan(List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            // One delegate per plan, so the final unsubscribe removes exactly the handler this
            // plan added; reels without a stop sound are skipped.
            var playstop = new System.Action<int>(reel =>
            {
                SoundPlayerNode sound = sounds.GetStopReelSound(reel);
                if (sound != null)
                    sound.Play();
            });

            return new Monosyne.Actions.Interval.SequenceInterval(
                // Start reel stop sounds
                new Monosyne.Actions.FuncIntervalAction(
                    () =>
                    {
                        // Subscribed when the sequence starts playing, so stop sounds fire only
                        // while the base stop plan runs, and the last step detaches them.
                        engine.ReelDirectionChange += playstop;
                    },
                true),

                // Regular action plan
                base.BuildStopRegularSpinPlan(viewReels, config, sounds),

                // Stop plaing sounds
                new Monosyne.Actions.FuncIntervalAction(
                    () =>
                    {
                        engine.ReelDirectionChange -= playstop;
                    },
                    true)
            );
        }

        public override Monosyne.Actions.Interval.AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            // Stopping comes first so the base scatter sounds do not overlap a lingering
            // start-spin sound.
            return new Monosyne.Actions.Interval.SequenceInterval(
                GetStopStartSpinSoundActions(sounds),

                base.BuildScatterLineAnimation(winLines, viewReels, config, anticipatorConfig, sounds)
            );
        }

        public override Monosyne.Actions.Interval.AbstractIntervalAction BuildBonusLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            // Same order as the scatter plan: start-spin sounds stop before the base bonus
            // animation.
            return new Monosyne.Actions.Interval.SequenceInterval(
                GetStopStartSpinSoundActions(sounds),

                base.BuildBonusLineAnimation(winLines, viewReels, config, anticipatorConfig, sounds)
            );
        }


        /// <summary>
        /// Uses the data-aware overload, so start-spin sounds are stopped only when entry 0 has
        /// lines, then plays line sounds with the builder's animation name and wild list without
        /// pausing the spin sound.
        /// </summary>
        protected override Monosyne.Actions.Interval.AbstractIntervalAction GetStartLineSoundAction(AnimationLinesData data, ISpinConfig config, IReelSoundModel sounds)
        {
            return new Monosyne.Actions.Interval.SequenceInterval(
                GetStopStartSpinSoundActions(data, sounds),
                RegularWildActionPlans.Sounds.StartLineSound(
                    engine, 
                    data, 
                    animationName, 
                    config.BlinkDuration, 
                    config.BlinkIterations, 
                    sounds, 
                    WildIcons, 
                    false)
                );
        }

        /// <summary>
        /// Example: with no lines in entry 0 the result is a zero-length EmptyIntervalAction and
        /// nothing is stopped.
        /// </summary>
        private Monosyne.Actions.Interval.AbstractIntervalAction GetStopStartSpinSoundActions(AnimationLinesData data, IReelSoundModel sounds)
        {
            return data[0].LinesBatch.Count == 0 
                ? (Monosyne.Actions.Interval.AbstractIntervalAction) new Monosyne.Actions.Interval.EmptyIntervalAction(0)
                : GetStopStartSpinSoundActions(sounds);
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction GetStopStartSpinSoundActions(IReelSoundModel sounds)
        {
            // In free spins and gift free spins the start-spin sounds are left playing.
            if (_slotState.IsFreespins || _slotState.IsGiftFreeSpins)
            {
                return new Monosyne.Actions.Interval.EmptyIntervalAction(0);
            }

            var actions = new List<Monosyne.Actions.Interval.AbstractIntervalAction>();

            var model = sounds as AlternatingReelSoundModel;
            // AddRange runs the query at once, so the STOPPED filter sees sound states at build
            // time; a sound started after the plan is built is not stopped.
            if (model != null)
            {
                // Stop all start spin sounds
                actions.AddRange(
                    from s 
                        in model.GetAllStartSpinSounds() 
                        where s.Player.State != Monosyne.Content.Player.CONTENT_PLAYER_STATE.STOPPED 
                        select ActionPlans.Sounds.Stop(s));
            }
            // Simply not implemented scenario for other sound models is not intended to be implemented, leaving empty action.

            return new Monosyne.Actions.Interval.ParallelInterval(actions);
        }
    }
}
