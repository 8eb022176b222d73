namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    using System.Collections.Generic;
    using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
    using Monosyne.Actions;

    using Core.Controllers.Infra.Events;

    using global::ReelsEngine.BaseGame.StateMachine.Transitions;

    using Monosyne.Actions.Interval;

    using Networking.Model;

    using Slots.Games.Common.Actions.Builders;
    using Slots.Games.Common.Features.FeatureEvent;
    using Slots.Games.Common.SlotState.Events;
    using Slots.Components.Events;
    using Slots.Games.Common.PostponedEmotionSounds;
    using Slots.Games.Common.ReelActions;

    using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

    /// <summary>
    /// The data driven bonus animation component.
    /// </summary>
    public class DataDrivenBonusAnimationComponent : DataDrivenAnimationComponentBase
    {
        /// <summary>
        /// Keeps its own copy of the engine passed to the base; the builders below use the base
        /// ArtMainEngine.
        /// </summary>
        private readonly ArtEngineComponent _artMainEngine;

        /// <summary>
        /// Public field so a game can turn off the bonus animation played on the
        /// bonus-to-free-spins transition.
        /// </summary>
        public bool ShouldPlayAnimationsBeforeFreeSpins = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataDrivenBonusAnimationComponent"/> class.
        /// </summary>
        /// <param name="machinesEventAggregator">
        /// The machines event aggregator.
        /// </param>
        /// <param name="reelsAnimationBuilderComponent">
        /// The reels animation builder component.
        /// </param>
        /// <param name="artMainEngine">
        /// The art Main Engine.
        /// </param>
        public DataDrivenBonusAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            this._artMainEngine = artMainEngine;
        }

        /// <summary>
        /// The on initialize.
        /// </summary>
        protected override void OnInitialize()
        {
            // Does not call base.OnInitialize, so the base art engine subscriptions to free-spin
            // and request states are not made for this component.
            var stateMachine = this.GameEnvironment.GameStateMachine;

            // Lazy animations are built from these delegates when the transition runs, so they
            // read the feature and reel DTOs cached at that moment rather than at initialization.
            stateMachine.StopToBonus.SetLazyAnimation(this.BuildStopToBonusAnimation);
            stateMachine.BonusToBeginFreeSpin.SetLazyAnimation(this.BuildBonusToBeginFreeSpinAnimation);
            stateMachine.InitToBonusRecovery.SetLazyAnimation(this.BuildInitToBonusRecovery);
        }

        /// <summary>
        /// The build stop spin animation.
        /// </summary>
        /// <param name="currentResponse">
        /// The currentResponse.
        /// </param>
        /// <param name="previousResponse">
        /// The previousResponse.
        /// </param>
        /// <returns>
        /// The <see cref="AbstractIntervalAction"/>.
        /// </returns>
        protected virtual AbstractIntervalAction BuildStopSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // The start-spin sound is faded only after the reels have stopped, so the spin loop
            // lasts through the whole stop animation.
            return new SeriesAction
                       {
                            this.GetFeatureAnimationBeforeReelsStop(),
                            this.ReelsAnimationBuilderComponent.BuildReelsStopAnimation(this.ReelsStopAnimationDto),
                            this.StopStartSpinSound(this.GetRegularSoundModel()),
                            this.GetFeatureAnimationAfterReelsStop()
                        };
        }

        /// <summary>
        /// Custom to start free spins transition animation builder.
        /// </summary>
        /// <param name="currentResponse">Current response.</param>
        /// <param name="previousResponse">Previous response.</param>
        /// <returns>Composite animations.</returns>
        protected virtual AbstractIntervalAction BuildBonusToBeginFreeSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // When disabled, the transition gets a zero-length action and plays no win lines
            // before free spins.
            if (!this.ShouldPlayAnimationsBeforeFreeSpins)
            {
                return new EmptyIntervalAction(0);
            }

            return this.BuildBonusAnimation(currentResponse, previousResponse);
        }

        /// <summary>
        /// Custom to bonus feature animation builder.
        /// </summary>
        /// <param name="currentResponse">Current response.</param>
        /// <param name="previousResponse">Previous response.</param>
        /// <returns>Composite animations.</returns>
        protected virtual AbstractIntervalAction BuildStopToBonusAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            return this.BuildBonusAnimation(currentResponse, previousResponse);
        }

        /// <summary>
        /// Custom animation builder for win
        /// </summary>
        /// <param name="currentResponse">Current response.</param>
        /// <param name="previousResponse">Previous response.</param>
        /// <returns>Composite animations.</returns>
        protected virtual AbstractIntervalAction BuildBonusAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // Assumes a FeatureBuilderEvent was handled earlier; otherwise FeaturesEventDto is
            // null here.
            var generalWins = this.FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

            var animations = new List<AbstractIntervalAction>();

            animations.Add(this.GetFeatureAnimationBeforeWinLines());

            // The whole general win line block, including the emotion sound, is skipped when the
            // "Win Lines" feature is unavailable; the before/after hooks still run.
            if (generalWins.IsAvailable)
            {
                animations.Add(this.GetFeatureAnimationBeforeGeneralWinLines());
                // The emotion sound, the during-hook and the win lines start together, so the
                // sound is queued as the lines begin.
                animations.Add(
                    new ParallelInterval(
                        this.PushEmotionSound(currentResponse.WinAmount),
                        this.GetFeatureAnimationDuringGeneralWinLines(),
                        this.GetWinLineFeatureAnimation(currentResponse)));
                animations.Add(this.GetFeatureAnimationAfterGeneralWinLines());
            }

            animations.Add(this.GetFeatureAnimationAfterWinLines());

            return SeriesActionBuilder.CreateActionBuilder()
                .Build(animations);
        }

        /// <summary>
        /// Custom win lines animation builder
        /// </summary>
        /// <returns>Composite animations.</returns>
        protected virtual AbstractIntervalAction GetWinLineFeatureAnimation(SpinResponseEx currentResponse)
        {
            // Shows the general lines, then special icon lines, then clears them, one after
            // another; the clear comes last so the lines are visible until both sets finish.
            return new SeriesAction
                       {
                            this.FeaturesEventDto.GetAnimationById("Win Lines", "General win lines Set"),
                            this.FeaturesEventDto.GetAnimationById("Win Lines", "Special icons win line animation Set"),
                            this.FeaturesEventDto.GetAnimationById("Win Lines", "Clear win lines Set")
                        };
        }

        /// <summary>
        /// The build init to bonus recovery.
        /// </summary>
        /// <param name="currentResponse">
        /// The currentResponse.
        /// </param>
        /// <param name="previousResponse">
        /// The previousResponse.
        /// </param>
        /// <returns>
        /// The <see cref="AbstractIntervalAction"/>.
        /// </returns>
        protected virtual AbstractIntervalAction BuildInitToBonusRecovery(
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            return this.ArtMainEngine != null
                       ? this.ArtMainEngine.BuildAnimation("BuildInitToBonusRecovery")
                       : new EmptyIntervalAction(0);
        }

        /// <summary>
        /// The handle event.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        protected override bool HandleEvent(IEvent e)
        {
            var acceptState = e as SlotStateInitEvent;
            if (acceptState != null)
            {
                // Returns false so SlotStateInitEvent still reaches other handlers after the stop
                // animation is registered.
                this.OnSlotStateInitEvent();
                return false;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// On any GameState changes at Controller of slot state
        /// </summary>
        private void OnSlotStateInitEvent()
        {
            // Registers the stop animation for the "MakeRequestToStopBonus" transition under the
            // "default" key. The lambda reads CurrentResponse and PreviousResponse when the
            // animation is built, not when it is registered.
            this.GameEnvironment.SlotEventDispatcher.Dispatch(
                new RegisterTransitionAnimationEvent(
                    "MakeRequestToStopBonus",
                    "default",
                    () => this.BuildStopSpinAnimation(this.CurrentResponse, this.PreviousResponse)));
        }
    }
}
