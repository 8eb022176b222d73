/*
 * Attaches the animations for regular, non-free-spin play to the game state machine. OnInitialize
 * hands builder methods to four transitions, and MakeRequestToStopRegularSpin is registered by
 * name when a SlotStateInitEvent arrives. Win-line playback goes through CreateLineAnimation,
 * which picks the autospins or the regular builder from SlotState.IsAutospins.
 * PlayAnimationContext flags choose which feature hooks are added to the sequence, and
 * PlayGeneralWinLinesAfterBonus decides whether the general win-line block plays after a bonus.
 * The regular path ends with an extra repeated silent win-line set added by
 * AddRepeatedWinLinesAnimation.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    using System.Collections.Generic;
    using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;

    using Actions.Builders;

    using global::BRITEVEX.Machines.Slots.Components.Events;

    using Core.Controllers.Infra.Events;

    using Features.FeatureEvent;

    // using Model.Animation; (a namespace the program does not hold; nothing of it is used here)
    // using Model.FeatureEvent; (a namespace the program does not hold; nothing of it is used here)
    // using Model.ReelActions; (a namespace the program does not hold; nothing of it is used here)

    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Fsm;

    using Networking.Model;

    using ReelActions;

    using global::ReelsEngine.BaseGame.StateMachine.Transitions;

    using AnimationActions;

    using SlotEngine.ArtEngine.Core;

    using SlotState.Events;

    /// <summary>
    /// Class that defines animation for any regular game.
    /// </summary>
    public class DataDrivenRegularSpinAnimationComponent : DataDrivenAnimationComponentBase
    {
        /// <summary>
        /// Read only by BuildBonusToIdleAnimation, which passes it on as playGeneralWinAfterBonus.
        /// When false, the non-autospin path after a bonus skips the general win-line block but
        /// still plays the per-line set. The autospins path ignores it.
        /// </summary>
        public bool PlayGeneralWinLinesAfterBonus;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataDrivenRegularSpinAnimationComponent"/> class.
        /// </summary>
        /// <param name="machinesEventAggregator">Injected <see cref="MachinesEventAggregator"/> component.</param>
        /// <param name="reelsAnimationBuilderComponent">Injected <see cref="ReelsAnimationBuilderComponent"/> component.</param>
        /// <param name="artMainEngine">Injected <see cref="ArtEngineComponent"/> component.</param>
        public DataDrivenRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            // By default the general win lines also play after a bonus.
            this.PlayGeneralWinLinesAfterBonus = true;
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            this.GameEnvironment.GameStateMachine
                .IdleToMakeRequest
                .SetLazyAnimation(this.BuildIdleToMakeRequestAnimation);

            // This builder returns an empty action, so the transition shows nothing unless a
            // subclass overrides it.
            this.GameEnvironment.GameStateMachine
                .StopToRegularSpin
                .SetLazyAnimation<SpinResponseEx, SpinResponseEx>(this.BuildStopToRegularSpinAnimation);

            this.GameEnvironment.GameStateMachine
                .RegularSpinToIdle
                .SetLazyAnimation<SpinResponseEx, SpinResponseEx>(this.BuildRegularSpinToIdleAnimation);

            this.GameEnvironment.GameStateMachine
                .BonusToIdle
                .SetLazyAnimation<SpinResponseEx, SpinResponseEx>(this.BuildBonusToIdleAnimation);
        }

        /// <summary>
        /// Defines animation for <see cref="IdleToMakeRequestTransition"/> of <see cref="AbstractGameStateMachine{TResponseModel}"/>
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            // Same sequence as the free-spin start, except that the start sound uses the regular
            // sound model.
            return new SeriesAction(
                    this.GetClearLineAction(),
                    this.PlayStartSpinSound(this.GetRegularSoundModel()),
                    this.GetFeatureAnimationBeforeReelsStart(),
                    new ParallelInterval(
                        this.GetFeatureAnimationDuringReelsStart(),
                        this.ReelsAnimationBuilderComponent.BuildReelsStartAnimation(this.ReelsStartAnimationDto)));
        }

        /// <summary>
        /// Defines animation for <see cref="MakeRequestToStopRegularSpinTransition"/> of <see cref="AbstractGameStateMachine{TResponseModel}"/>
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildMakeRequestToStopRegularSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // The before-stop hook, the reel stop, the regular start-sound stop and the after-stop
            // hook run in that order.
            return new SeriesAction(
                this.GetFeatureAnimationBeforeReelsStop(),
                this.ReelsAnimationBuilderComponent.BuildReelsStopAnimation(this.ReelsStopAnimationDto),
                this.StopStartSpinSound(this.GetRegularSoundModel()),
                this.GetFeatureAnimationAfterReelsStop());
        }

        /// <summary>
        /// Defines animation for <see cref="StopToRegularSpinTransition"/> of <see cref="AbstractGameStateMachine{TResponseModel}"/>
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildStopToRegularSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            return new EmptyIntervalAction();
        }

        /// <summary>
        /// Defines animation for <see cref="RegularSpinToIdleTransition"/> of <see cref="AbstractGameStateMachine{TResponseModel}"/>
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildRegularSpinToIdleAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // All four context flags are true, so every feature hook around the win lines is
            // included.
            return this.CreateLineAnimation(currentResponse, previousResponse, new PlayAnimationContext(true, true, true, true));
        }

        /// <summary>
        /// Defines animation for <see cref="BonusToIdleTransition"/> of <see cref="AbstractGameStateMachine{TResponseModel}"/>
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildBonusToIdleAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // All context flags are false, so none of the feature hooks play after a bonus; only
            // the win-line feature sets remain, gated by PlayGeneralWinLinesAfterBonus.
            var animation = this.CreateLineAnimation(currentResponse, previousResponse, new PlayAnimationContext(false, false, false, false), this.PlayGeneralWinLinesAfterBonus);

            // With an art engine, its "BuildBonusToIdleAnimation" animation plays before the line
            // animation.
            if (this.ArtMainEngine != null)
            {
                return new SeriesAction(
                    this.ArtMainEngine.BuildAnimation(nameof(BuildBonusToIdleAnimation)),
                    animation);
            }

            return animation;
        }

        protected AbstractIntervalAction CreateLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse, PlayAnimationContext playAnimationContext, bool playGeneralWinAfterBonus = true)
        {
            // Only the non-autospin path receives playGeneralWinAfterBonus. The autospins path
            // always plays the general block when win lines are available.
            if (!this.GameEnvironment.SlotState.IsAutospins)
            {
                return this.BuildRegularLineAnimation(currentResponse, previousResponse, playAnimationContext, playGeneralWinAfterBonus);
            }

            return this.BuildAutospinsLineAnimation(currentResponse, previousResponse, playAnimationContext);
        }

        /// <summary>
        /// Extension point for build regular line win animation.
        /// </summary>
        /// <param name="playGeneralWinAfterBonus">Need to play general win line after bonus.</param>
        protected virtual AbstractIntervalAction BuildRegularLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse, PlayAnimationContext playAnimationContext, bool playGeneralWinAfterBonus = true)
        {
            // The "Win Lines" feature info gates every win-line set. Its Id selects each named
            // set.
            var winLineFeatureBuilderInfo = this.FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

            var actions = new List<AbstractIntervalAction>();

            // Each hook is added only when its flag in playAnimationContext is set.
            if (playAnimationContext.BeforeWinLines)
            {
                actions.Add(this.GetFeatureAnimationBeforeWinLines());
            }

            if (winLineFeatureBuilderInfo.IsAvailable)
            {
                // When false, the emotion sound, the general set and its before-general and
                // after-general hooks are all skipped.
                if (playGeneralWinAfterBonus)
                {
                    if (playAnimationContext.BeforeGeneralWinLine)
                    {
                        actions.Add(this.GetFeatureAnimationBeforeGeneralWinLines());
                    }

                    actions.Add(new ParallelInterval(
                        this.PushEmotionSound(currentResponse.WinAmount),
                        this.FeaturesEventDto.GetAnimationById(
                            winLineFeatureBuilderInfo.Id, "General win lines Set"),
                        this.GetFeatureAnimationDuringGeneralWinLines()));

                    if (playAnimationContext.AfterGeneralWinLine)
                    {
                        actions.Add(this.GetFeatureAnimationAfterGeneralWinLines());
                    }
                }

                // Per-line animations with sounds follow the general block and are added whenever
                // the feature is available. Unlike the autospins path, no delay is added when the
                // feature is missing.
                actions.Add(this.FeaturesEventDto.GetAnimationById(
                    winLineFeatureBuilderInfo.Id, "Per win line animation with sounds Set"));
            }

            if (playAnimationContext.AfterWinLines)
            {
                actions.Add(this.GetFeatureAnimationAfterWinLines());
            }

            // The repeated set is appended after the after-win-lines hook. With every flag true
            // and the feature available, the list is: before, before-general, the parallel block,
            // after-general, per-line, after, repeated, which is seven actions.
            this.AddRepeatedWinLinesAnimation(actions, winLineFeatureBuilderInfo);

            return SeriesActionBuilder.CreateActionBuilder().Build(actions);
        }

        /// <summary>
        /// Extension point for build autospins win animation.
        /// </summary>
        protected virtual AbstractIntervalAction BuildAutospinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse, PlayAnimationContext playAnimationContext)
        {
            // Autospins play no per-line or repeated win-line sets. A no-win-lines delay is used
            // when the feature is missing.
            var winLineFeatureBuilderInfo = this.FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

            var actions = new List<AbstractIntervalAction>();

            if (playAnimationContext.BeforeWinLines)
            {
                actions.Add(this.GetFeatureAnimationBeforeWinLines());
            }

            if (winLineFeatureBuilderInfo.IsAvailable)
            {
                if (playAnimationContext.BeforeGeneralWinLine)
                {
                    actions.Add(this.GetFeatureAnimationBeforeGeneralWinLines());
                }

                actions.Add(new ParallelInterval(
                    this.PushEmotionSound(currentResponse.WinAmount),
                    this.FeaturesEventDto.GetAnimationById(
                        winLineFeatureBuilderInfo.Id, "General win lines Set"),
                    this.GetFeatureAnimationDuringGeneralWinLines()));


                if (playAnimationContext.AfterGeneralWinLine)
                {
                    actions.Add(this.GetFeatureAnimationAfterGeneralWinLines());
                }
            }
            else
            {
                // The delay is added only here, and only when the "Win Lines" feature is not
                // available.
                actions.Add(this.GetNoWinLinesDelayAction());
            }

            if (playAnimationContext.AfterWinLines)
            {
                actions.Add(this.GetFeatureAnimationAfterWinLines());
            }

            return SeriesActionBuilder.CreateActionBuilder().Build(actions);
        }

        /// <summary>
        /// Adds nothing when the feature is unavailable. A subclass can override this to change or
        /// drop the repeated animation.
        /// </summary>
        protected virtual void AddRepeatedWinLinesAnimation(List<AbstractIntervalAction> actions, IFeatureBuilderGeneralInfo winLineFeatureBuilderInfo)
        {
            if (winLineFeatureBuilderInfo.IsAvailable)
            {
                actions.Add(this.FeaturesEventDto.GetAnimationById(
                    winLineFeatureBuilderInfo.Id, "Repeated per win line silent animation Set"));
            }
        }

        /// <inheritdoc />
        protected override bool HandleEvent(IEvent e)
        {
            // SlotStateInitEvent is consumed here with false and does not reach base.HandleEvent.
            if (e is SlotStateInitEvent)
            {
                this.OnSlotStateInitEvent();
                return false;
            }

            return base.HandleEvent(e);
        }

        private void OnSlotStateInitEvent()
        {
            // Registers the request-to-stop builder for "MakeRequestToStopRegularSpin" under the
            // key "default". The responses are read when the lambda runs.
            this.GameEnvironment.SlotEventDispatcher.Dispatch(
                new RegisterTransitionAnimationEvent("MakeRequestToStopRegularSpin",
                    "default",
                    () => this.BuildMakeRequestToStopRegularSpinAnimation(this.CurrentResponse, this.PreviousResponse)));
        }
    }
}
