/*
 * Attaches the free-spin animations to the game state machine. OnInitialize first runs base
 * initialization, then sets enter actions on the BeginFreeSpins and EndOfFreeSpins states. It
 * hands builder methods, not finished actions, to most free-spin transitions through
 * SetLazyAnimation. Two more transitions are registered by string name only when a
 * SlotStateInitEvent arrives, using lambdas that read CurrentResponse and PreviousResponse at the
 * moment they are called. The builders chain base-class feature hooks, reel start and stop
 * animations and sound actions with SeriesAction and ParallelInterval. The art-engine builders
 * return an empty action when no ArtEngineComponent was injected.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    using System.Collections.Generic;
    using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;

    using global::BRITEVEX.Machines.Slots.Components.Events;

    using Core.Controllers.Infra.Events;

    // using Model.FeatureEvent; (a namespace the program does not hold; nothing of it is used here)
    // using Model.ReelActions; (a namespace the program does not hold; nothing of it is used here)

    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Fsm;

    using ReelActions;

    using global::ReelsEngine;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions;

    using AnimationActions;
    using Monosyne.Tools;

    using Networking.Model;

    using Actions.Builders;

    using SlotEngine.ArtEngine.Core;

    using SlotState.Events;

    /// <summary>
    /// Class that defines animation for any free spins game.
    /// </summary>
    public class DataDrivenFreeSpinsAnimationComponent : DataDrivenAnimationComponentBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataDrivenFreeSpinsAnimationComponent"/> class.
        /// </summary>
        /// <param name="machinesEventAggregator">Injected <see cref="MachinesEventAggregator"/> component.</param>
        /// <param name="reelsAnimationBuilderComponent">Injected <see cref="ReelsAnimationBuilderComponent"/> component.</param>
        /// <param name="artMainEngine">Injected <see cref="ArtEngineComponent"/> component.</param>
        public DataDrivenFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            // Base setup runs before any state or transition here is given its animation.
            base.OnInitialize();

            // Entering BeginFreeSpins plays nothing of its own; its enter action only calls the
            // state machine's Resume.
            this.GameEnvironment.GameStateMachine.BeginFreeSpins.EnterAction =
                new FuncIntervalAction(this.GameEnvironment.GameStateMachine.Resume);

            // The method group is passed rather than its result, so the clear-line action is
            // created by GCFriendlyLazyAction from GetClearLineAction and not here at setup.
            this.GameEnvironment.GameStateMachine.EndOfFreeSpins.EnterAction =
                new GCFriendlyLazyAction(this.GetClearLineAction);

            this.GameEnvironment.GameStateMachine.FreeSpinToMakeRequest
                .SetLazyAnimation(this.BuildStartSpinAnimation);

            // The begin-gift and gift request-to-stop transitions share one builder, so a change
            // to BuildMakeRequestToStopBeginGift affects both.
            this.GameEnvironment.GameStateMachine.MakeRequestToStopBeginGift
                .SetLazyAnimation<SpinResponseEx, SpinResponseEx>(this.BuildMakeRequestToStopBeginGift);

            this.GameEnvironment.GameStateMachine.MakeRequestToStopGift
                .SetLazyAnimation<SpinResponseEx, SpinResponseEx>(this.BuildMakeRequestToStopBeginGift);

            // StopToFreeSpin, StopToEndFreeSpin and StopToBeginGiftSpin all use
            // BuildFreeSpinAnimation, so they play the same win-line sequence.
            this.GameEnvironment.GameStateMachine.StopToFreeSpin
                .SetLazyAnimation<SpinResponseEx, SpinResponseEx>(this.BuildFreeSpinAnimation);

            this.GameEnvironment.GameStateMachine.StopToEndFreeSpin
                .SetLazyAnimation<SpinResponseEx, SpinResponseEx>(this.BuildFreeSpinAnimation);

            this.GameEnvironment.GameStateMachine.StopToBeginGiftSpin
                .SetLazyAnimation<SpinResponseEx, SpinResponseEx>(this.BuildFreeSpinAnimation);

            // These three transitions get their animation from the art engine, or an empty action
            // when it is absent.
            this.GameEnvironment.GameStateMachine.BeginFreeSpinToFreeSpin
                .SetLazyAnimation(this.BuildBeginFreeSpinToFreeSpin);

            this.GameEnvironment.GameStateMachine.InitToFreeSpinRecovery
                .SetLazyAnimation(this.BuildInitToFreeSpinRecovery);

            this.GameEnvironment.GameStateMachine.EndFreeSpinToIdle
                .SetLazyAnimation(this.BuildEndFreeSpinToIdle);
        }

        /// <summary>
        /// Defines animation for <see cref="MakeRequestToStopBeginFreeSpinTransition"/> of <see cref="AbstractGameStateMachine{TResponseModel}"/>
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildMakeRequestToStopBeginFreeSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // Order is fixed: the before-stop hook, then the reel stop, then the start-spin sound
            // is stopped using the regular sound model, then the after-stop hook.
            return new SeriesAction(
                this.GetFeatureAnimationBeforeReelsStop(),
                this.ReelsAnimationBuilderComponent.BuildReelsStopAnimation(this.ReelsStopAnimationDto),
                this.StopStartSpinSound(this.GetRegularSoundModel()),
                this.GetFeatureAnimationAfterReelsStop());
        }

        /// <summary>
        /// Defines animation for <see cref="FreeSpinToMakeRequestTransition"/> of <see cref="AbstractGameStateMachine{TResponseModel}"/>
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildStartSpinAnimation()
        {
            // Previous lines are cleared first, and the start sound uses the free-spin sound
            // model. Only the during-start hook and the reel start animation run side by side;
            // everything else runs one after another.
            return new SeriesAction(
                this.GetClearLineAction(),
                this.PlayStartSpinSound(this.GameEnvironment.FreeSpinSoundModel),
                this.GetFeatureAnimationBeforeReelsStart(),
                new ParallelInterval(
                    this.GetFeatureAnimationDuringReelsStart(),
                    this.ReelsAnimationBuilderComponent.BuildReelsStartAnimation(this.ReelsStartAnimationDto)));
        }

        /// <summary>
        /// Defines animation for <see cref="MakeRequestToStopFreeSpinsTransition"/>, 
        /// <see cref="MakeRequestToStopReFreeSpinsTransition"/>, <see cref="MakeRequestToStopEndFreeSpinsTransition"/>
        /// of <see cref="AbstractGameStateMachine{TResponseModel}"/>
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildRequestToStopFreeSpinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // When FreeSpinWasNotInterrupted is true for this pair of responses, the free-spin
            // sound model is the one stopped; otherwise the regular sound model is stopped.
            var reelsStopSound = FreeSpinWasNotInterrupted(currentResponse, previousResponse)
                ? this.GameEnvironment.FreeSpinSoundModel
                : this.GetRegularSoundModel();
            return
                new SeriesAction(
                    this.GetFeatureAnimationBeforeReelsStop(),
                    this.ReelsAnimationBuilderComponent.BuildReelsStopAnimation(this.ReelsStopAnimationDto),
                    this.StopStartSpinSound(reelsStopSound),
                    this.GetFeatureAnimationAfterReelsStop());
        }

        /// <summary>
        /// Defines animation for <see cref="MakeRequestToStopBeginGiftTransition"/> and
        /// <see cref="MakeRequestToStopGiftTransition"/> of <see cref="AbstractGameStateMachine{TResponseModel}"/>
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildMakeRequestToStopBeginGift(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // Only the reel stop and the regular sound stop are played; none of the before-stop or
            // after-stop feature hooks run for gift transitions.
            return new SeriesAction(
                this.ReelsAnimationBuilderComponent.BuildReelsStopAnimation(this.ReelsStopAnimationDto),
                this.StopStartSpinSound(this.GetRegularSoundModel()));
        }

        /// <summary>
        /// Defines animation for <see cref="StopToBeginFeatureTransition"/>, <see cref="StopToFreeSpinTransition"/>,
        /// <see cref="StopToReFreeSpinTransition"/>, <see cref="StopToEndFreeSpinTransition"/> and <see cref="StopToBeginGiftSpin"/>
        /// of <see cref="AbstractGameStateMachine{TResponseModel}"/>.
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildFreeSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // The "Win Lines" feature info decides the branch below through IsAvailable. Its Id
            // selects the named animation sets.
            var winLinesFeatureInfo = this.FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

            // The before-win-lines hook always comes first, whether or not win lines are
            // available.
            var actions = new List<AbstractIntervalAction>
            {
                this.GetFeatureAnimationBeforeWinLines()
            };

            if (winLinesFeatureInfo.IsAvailable)
            {
                actions.Add(this.GetFeatureAnimationBeforeGeneralWinLines());

                // The emotion sound chosen from currentResponse.WinAmount plays alongside the
                // "General win lines Set" animation and the during-general hook.
                actions.Add(new ParallelInterval(
                    this.PushEmotionSound(currentResponse.WinAmount),
                    this.FeaturesEventDto.GetAnimationById(
                        winLinesFeatureInfo.Id, "General win lines Set"),
                    this.GetFeatureAnimationDuringGeneralWinLines()));

                // The win lines are cleared right after the general set. No per-line animation
                // plays in free spins.
                actions.Add(this.FeaturesEventDto.GetAnimationById(
                    winLinesFeatureInfo.Id, "Clear win lines Set"));

                actions.Add(this.GetFeatureAnimationAfterGeneralWinLines());
            }
            else
            {
                // Without the win-lines feature, a no-win-lines delay takes the place of the whole
                // win-line block.
                actions.Add(this.GetNoWinLinesDelayAction());
            }

            // The after-win-lines hook always comes last. With win lines the list holds six
            // actions: before, before-general, the parallel block, clear, after-general and after.
            // Without them it holds three: before, delay and after.
            actions.Add(this.GetFeatureAnimationAfterWinLines());

            // The collected list is built into one action, in list order.
            return SeriesActionBuilder.CreateActionBuilder().Build(actions);
        }

        /// <summary>
        /// Defines animation for <see cref="BeginFreeSpinToFreeSpinTransition"/>
        /// of <see cref="AbstractGameStateMachine{TResponseModel}"/>.
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
        {
            // Without an art engine the transition still gets a valid, empty animation.
            if (this.ArtMainEngine == null)
            {
                return new EmptyIntervalAction();
            }

            // The art engine looks up its animation by the method's name,
            // "BuildBeginFreeSpinToFreeSpin", so renaming this method changes the key used.
            return this.ArtMainEngine.BuildAnimation(nameof(this.BuildBeginFreeSpinToFreeSpin));
        }

        /// <summary>
        /// Defines animation for <see cref="InitToFreeSpinRecoveryTransition"/>
        /// of <see cref="AbstractGameStateMachine{TResponseModel}"/>.
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildInitToFreeSpinRecovery()
        {
            if (this.ArtMainEngine == null)
            {
                return new EmptyIntervalAction();
            }

            // The key is the method name "BuildInitToFreeSpinRecovery", so a rename changes which
            // animation is requested.
            return this.ArtMainEngine.BuildAnimation(nameof(this.BuildInitToFreeSpinRecovery));
        }

        /// <summary>
        /// Defines animation for <see cref="EndFreeSpinToIdleTransition"/>
        /// of <see cref="AbstractGameStateMachine{TResponseModel}"/>.
        /// </summary>
        /// <returns>Animation builder.</returns>
        protected virtual AbstractIntervalAction BuildEndFreeSpinToIdle()
        {
            if (this.ArtMainEngine == null)
            {
                return new EmptyIntervalAction();
            }

            // The key is the method name "BuildEndFreeSpinToIdle", so a rename changes which
            // animation is requested.
            return this.ArtMainEngine.BuildAnimation(nameof(this.BuildEndFreeSpinToIdle));
        }

        /// <inheritdoc />
        protected override bool HandleEvent(IEvent e)
        {
            // SlotStateInitEvent is handled here and returns false without reaching
            // base.HandleEvent. Every other event goes to the base.
            if (e is SlotStateInitEvent)
            {
                this.OnSlotStateInitEvent();
                return false;
            }

            return base.HandleEvent(e);
        }

        private void OnSlotStateInitEvent()
        {
            // Registers the builder under the transition name "MakeRequestToStopBeginFreeSpin" and
            // the key "default". The lambda reads CurrentResponse and PreviousResponse each time
            // it runs, not at registration.
            this.GameEnvironment.SlotEventDispatcher.Dispatch(
                new RegisterTransitionAnimationEvent("MakeRequestToStopBeginFreeSpin",
                    "default",
                    () => this.BuildMakeRequestToStopBeginFreeSpinAnimation(this.CurrentResponse, this.PreviousResponse)));

            // Same registration for "MakeRequestToStopFreeSpin". Its builder picks the sound model
            // from the response pair at build time.
            this.GameEnvironment.SlotEventDispatcher.Dispatch(
                new RegisterTransitionAnimationEvent("MakeRequestToStopFreeSpin",
                    "default",
                    () => this.BuildRequestToStopFreeSpinsAnimation(this.CurrentResponse, this.PreviousResponse)));
        }
    }
}
