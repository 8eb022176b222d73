/*
 * Stops the reels one by one while tracking, for each anticipation icon, whether enough fully
 * filled reels can still appear for a win. That tracking becomes per-reel delays, acceleration,
 * anticipator start and stop, and bonus-icon blinks. CollectParams updates state shared across
 * reels (AllAttempts, IsLocked, UseAnticipationDelay), so calling it twice for one reel counts
 * that reel twice. Its CustomParams result is cast back and read by CreateReelStopAction and
 * GelReelBlinkAction. Build appends a decode step for the response's super stack after the whole
 * base stop sequence.
 */
namespace BRITEVEX.Machines.Slots.Games.Game351.Slot.Animations
{
    using global::ReelsEngine.BaseGame.Config;
    using global::ReelsEngine;
    using global::ReelsEngine.Sound;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Ext.Actions;
    using Monosyne.Scene.V3;
    using BRITEVEX.AnimationActions;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
    using BRITEVEX.Machines.Slots.Components.Actions.Stop;
    using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
    using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
    using BRITEVEX.Machines.Slots.Games.Common.Vibration;
    using BRITEVEX.SlotEventDispatcher;
    using System.Collections.Generic;
    using System.Linq;

    /// <inheritdoc />
    /// <summary>
    /// Cx component for SlotStop action
    /// </summary>
    internal class GoddessesOfTroySlotStopAction : BonusBlinkSlotStopAction
    {
        private readonly SpinResponseEx _response;
        private readonly ResponseSuperStackDetector _detector;
        private readonly MachinesEventAggregator _aggregator;
        private readonly IBigVideoObject _bigVideo;
        /// <summary>
        /// Only the first anticipation icon is used to start and stop anticipators and to pick the
        /// blink sound, although CollectParams checks every anticipation icon.
        /// </summary>
        private readonly int _anticipatedIconId;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="viewReels"></param>
        /// <param name="slotEventDispatcher"></param>
        /// <param name="spinConfig"></param>
        /// <param name="anticipationConfig"></param>
        /// <param name="sounds"></param>
        /// <param name="anticipatorActivators"></param>
        /// <param name="bonusIcons"></param>
        /// <param name="response"></param>
        /// <param name="detector"></param>
        /// <param name="aggregator"></param>
        /// <param name="bigVideo"></param>
        public GoddessesOfTroySlotStopAction(
            ReelEngine engine,
            List<List<int>> viewReels,
            ISlotEventDispatcher slotEventDispatcher,
            ISpinConfig spinConfig,
            IAnticipationConfig anticipationConfig,
            IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivators,
            IEnumerable<int> bonusIcons,
            SpinResponseEx response,
            ResponseSuperStackDetector detector,
            MachinesEventAggregator aggregator,
            IBigVideoObject bigVideo)
            : base(engine, viewReels, slotEventDispatcher, spinConfig, anticipationConfig, sounds, anticipatorActivators, bonusIcons)
        {
            this._response = response;
            this._detector = detector;
            this._aggregator = aggregator;
            this._bigVideo = bigVideo;
            // First() throws InvalidOperationException if the anticipation config lists no icons.
            this._anticipatedIconId = this.AnticipationConfig.AnticipationIcons.First();
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction Build()
        {
            // The super stack is computed from the response when Build runs, not when the decode
            // step plays.
            return base.Build().AppendDecodeAction(this._detector.GetSuperStack(this._response), this._aggregator, this._bigVideo);
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CreateReelStopAction(int reel, ReelStopParams parameters)
        {
            // The base reel stop comes first; the follow-up actions come from the delegate given
            // to LazyAction.
            return new SeriesAction(
                base.CreateReelStopAction(reel, parameters),
                new LazyAction(
                    () =>
                        {
                            // Throws InvalidCastException unless parameters came from this class's
                            // CollectParams.
                            var customParams = (CustomParams)parameters;
                            var actions = new List<AbstractIntervalAction>();

                            if (customParams.AddAccelerationFromNextReel)
                            {
                                actions.Add(new PlaySoundAction(Sounds.GetReelAccelerationSound()));
                            }

                            // ShowNextAnticipator can be true only on reel index 2, so this starts
                            // the anticipator on reel 3 together with a bonus vibration.
                            if (customParams.ShowNextAnticipator)
                            {
                                actions.Add(
                                    new ParallelInterval(
                                        new FuncIntervalAction(
                                            () =>
                                            {
                                                AnticipatorActivators.Start(
                                                    new ReelActivatorParameters(reel + 1, 0, this._anticipatedIconId, this._anticipatedIconId));
                                            },
                                            true),
                                        new DispatchEventAction(
                                            this.SlotEventDispatcher,
                                            new VibrationActionEvent(VibrationActionEvent.Bonus),
                                            true)));
                            }
                            else if (reel == 3 && !customParams.AnimateIcons)
                            {
                                // Reached on reel 3 when no live anticipation icon filled it,
                                // which stops the anticipator started after reel 2; if reel 3 did
                                // fill, the anticipator keeps running.
                                actions.Add(
                                    new FuncIntervalAction(
                                        () =>
                                        {
                                            AnticipatorActivators.Stop(
                                                new ReelActivatorParameters(reel, 0, this._anticipatedIconId, this._anticipatedIconId));
                                        },
                                        true));
                            }

                            // An empty action stands in when no step applies, so the series always
                            // has a second step.
                            return actions.Any() ? new ParallelInterval(actions) : (AbstractIntervalAction)new EmptyIntervalAction();
                        }));
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction GelReelBlinkAction(int reel, ReelStopParams parameters)
        {
            // Same cast as in CreateReelStopAction; the parameters must come from CollectParams.
            var customParams = (CustomParams)parameters;
            AbstractIntervalAction blinkAction = new EmptyIntervalAction();

            // AnimateIcons is false unless a live anticipation icon filled this reel, so there is
            // nothing to blink.
            if (!customParams.AnimateIcons)
            {
                return blinkAction;
            }

            var actions = new List<AbstractIntervalAction>();

            // Intersect yields each bonus icon id at most once, so one twink group is added per
            // distinct bonus icon on the reel.
            foreach (var iconId in this.ViewReels[reel].Intersect(this.BonusIcons))
            {
                AbstractNode icon = this.Engine.IconModel.Icon(reel, iconId);
                var iconSceneObject = icon.Children[0] as ControlNode;
                // Icons whose first child is not a ControlNode get no twink, sound or vibration.
                if (iconSceneObject != null)
                {
                    actions.Add(
                        new ParallelInterval(
                                    new FuncIntervalAction(
                                        () =>
                                            {
                                                iconSceneObject.PostStateMachineEvent("twink");
                                            },
                                        true),
                                    new DispatchEventAction(
                                        this.SlotEventDispatcher,
                                        new VibrationActionEvent(VibrationActionEvent.Bonus),
                                        true)));
                    // The sound is chosen by the reel and the anticipated icon, not by the bonus
                    // icon being blinked.
                    actions.Add(new PlaySoundAction(Sounds.GetAnticipatorSound(reel, this._anticipatedIconId)));
                    AffectedIcons.Add(iconSceneObject);
                }
            }

            if (actions.Count > 0)
            {
                // Waits for this reel to stop, then plays every twink, vibration and sound in
                // parallel.
                blinkAction = new SeriesAction(new WaitForReelStop(this.Engine, reel), new ParallelInterval(actions));
            }

            return blinkAction;
        }

        /// <inheritdoc />
        protected override ReelStopParams CollectParams(int reel)
        {
            AbstractIntervalAction disableMotionBlurAction = new EmptyIntervalAction();

            // With anticipation off, the reel uses the plain stop delay and both flags stay false.
            if (!this.SpinConfig.UseAnticipation)
            {
                return new CustomParams(this.SpinConfig.SpinStopDelay, disableMotionBlurAction);
            }

            // Counts full anticipation reels before this one, per icon; the current reel is added
            // inside the loop below.
            var successfulAttempts = this.CalculateSuccessfulAttempts(reel);

            // Once on, the anticipation delay stays on for later reels, but it is always off for
            // the last reel.
            this.UseAnticipationDelay = (reel != this.Engine.ReelConfig.ReelCount - 1) && (this.UseAnticipationDelay | this.DelayStarted(successfulAttempts));

            var delay = this.UseAnticipationDelay ? this.AnticipationConfig.ContinueDurationAnticipating
                                                      : this.SpinConfig.SpinStopDelay;

            // showAnticipator goes to the base as false; the next-reel anticipator is driven
            // through show and ShowNextAnticipator instead.
            bool acceleration = false;
            bool showAnticipator = false;

            bool show = false;
            bool animate = false;

            var actions = new List<AbstractIntervalAction>();
            for (int index = 0; index < this.AnticipationConfig.AnticipationIcons.Length; index++)
            {
                // AllAttempts counts, per icon, how many of that icon's anticipation reels have
                // stopped so far.
                var isCurrentReelAnticipate = this.AnticipationConfig.AnticipationReels[index].Contains(reel);

                if (isCurrentReelAnticipate)
                {
                    this.AllAttempts[index]++;
                }

                // A reel counts only when every row shows the icon, that is when Count equals
                // LineCount.
                var isAppearAtCurrentReel =
                    this.ViewReels[reel].Count(i => i == this.AnticipationConfig.AnticipationIcons[index])
                    == this.Engine.ReelConfig.LineCount;
                if (isAppearAtCurrentReel)
                {
                    successfulAttempts[index]++;
                }

                // Locks when already locked, or when the remaining anticipation reels plus the
                // successes so far fall below MinIconsForWin. With 5 reels and a minimum of 3,
                // after the second reel with no success 5-2+0=3 is not below 3. After the third,
                // 5-3+0=2 is below 3, so the icon locks.
                bool isCurrentAnticipationLocked = this.IsLocked[index] ||
                                                          (isCurrentReelAnticipate
                                                           && this.AnticipationConfig.AnticipationReels[index].Length - this.AllAttempts[index]
                                                              + successfulAttempts[index] < this.AnticipationConfig.MinIconsForWin[index]);

                // Acceleration starts when a live icon is one full reel short of the minimum; with
                // a minimum of 3 the second full reel sets it.
                acceleration |= !isCurrentAnticipationLocked && isAppearAtCurrentReel
                                && successfulAttempts[index] == this.AnticipationConfig.MinIconsForWin[index] - 1;

                // show is combined across all anticipation icons, so any live icon can set
                // it. It can be true only on reel index 2.
                show |= !isCurrentAnticipationLocked && isAppearAtCurrentReel && reel == 2;
                // animate makes GelReelBlinkAction blink the bonus icons on this reel.
                animate |= !isCurrentAnticipationLocked && isAppearAtCurrentReel;

                // Only the change into the locked state adds stop-anticipator actions, so each
                // icon adds them at most once per spin.
                if (!this.IsLocked[index] && isCurrentAnticipationLocked)
                {
                    this.IsLocked[index] = true;
                    actions.AddRange(this.StopAnticipatorForIndex(index, successfulAttempts[index]));
                }
            }

            if (actions.Count > 0)
            {
                // On reels 0 and 1, or when accelerating, the stop-anticipator actions first wait
                // for this reel to stop.
                if (acceleration || reel < 2)
                {
                    actions.Insert(0, new WaitForReelStop(this.Engine, reel));
                }

                // Handed to the base as the disable action, wrapped in a skippable series.
                disableMotionBlurAction = new SkippableSeriesAction(actions);
            }

            return new CustomParams(delay, acceleration, showAnticipator, disableMotionBlurAction, show, animate);
        }

        private int[] CalculateSuccessfulAttempts(int reel)
        {
            var successfulAttempts = new int[this.AnticipationConfig.AnticipationIcons.Length];
            // The reel < ReelCount guard skips the loop for an out-of-range reel, leaving all
            // counts at zero.
            for (int i = 0; i < reel && reel < this.Engine.ReelConfig.ReelCount; i++)
            {
                for (int iconIndex = 0; iconIndex < this.AnticipationConfig.AnticipationIcons.Length; iconIndex++)
                {
                    if (this.AnticipationConfig.AnticipationReels[iconIndex].Contains(i))
                    {
                        if (this.ViewReels[i]
                                .Count(j => j == this.AnticipationConfig.AnticipationIcons[iconIndex])
                            == this.Engine.ReelConfig.LineCount)
                        {
                            successfulAttempts[iconIndex]++;
                        }
                        else
                        {
                            // Returns at once, so counting stops for all icons, including icons
                            // not yet checked on this reel.
                            return successfulAttempts;
                        }
                    }
                }
            }

            return successfulAttempts;
        }

        /// <summary>
        /// Adds the two flags read by CreateReelStopAction and GelReelBlinkAction to the base stop
        /// params.
        /// </summary>
        private class CustomParams : ReelStopParams
        {
            public readonly bool ShowNextAnticipator;
            public readonly bool AnimateIcons;

            /// <summary>
            /// Short form used when anticipation is off; both flags are false.
            /// </summary>
            public CustomParams(int delay, AbstractIntervalAction disableAction)
                : base(delay, disableAction)
            {
                this.ShowNextAnticipator = false;
                this.AnimateIcons = false;
            }

            public CustomParams(int delay, bool accelerate, bool showAnticipator, AbstractIntervalAction disableAction, bool showNext, bool animate)
                : base(delay, accelerate, showAnticipator, disableAction)
            {
                this.ShowNextAnticipator = showNext;
                this.AnimateIcons = animate;
            }
        }
    }
}
