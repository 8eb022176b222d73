/*
 * Supplies the data-driven animation sequences for the free spins phase of this game, covering the
 * recovery, start, win-line and end stages of free spins. Each builder method reads the current
 * features data, so an animation set is added only when its feature is present. The constructor
 * keeps the animation player, and the end-of-free-spins handler plays through it instead of
 * returning an action. OnInitialize hooks the recovery builder and the end handler into the game
 * state machine, and OnDispose removes the end handler.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game491.AnimationComponents
{
    internal class BaccaratFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;

        public BaccaratFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The recovery builder is registered lazily, so the recovery sequence is built from
            // the features data current when the transition runs, not from the data at
            // initialization.
            GameEnvironment.GameStateMachine.FreeSpinRecoveryToFreeSpin.SetLazyAnimation(BuildBeginFreeSpinsRecoveryAnimation);
            // The end animation is not returned to the state machine; it is started from this exit
            // handler, so nothing in the transition waits for it to finish.
            GameEnvironment.GameStateMachine.EndOfFreeSpins.Exited += BuildEndFreeSpinsAnimation;
        }

        protected override void OnDispose()
        {
            GameEnvironment.GameStateMachine.EndOfFreeSpins.Exited -= BuildEndFreeSpinsAnimation;
            base.OnDispose();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            // If the Wild Reel feature is absent, the series adds nothing and the built action is
            // empty.
            var builder =CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.AddSetIfFeatureAvailable("Wild Reel", "Anim Set");
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // The NumberDrawing intro and the Wild Reel stick-on run at the same time; the series
            // then waits for both before the NumberDrawing end set plays.
            var parallelBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            parallelBuilder.AddSetIfFeatureAvailable("NumberDrawing", "Intro Set");
            parallelBuilder.AddSetIfFeatureAvailable("Wild Reel", "Stick On Set");
            builder.Add(parallelBuilder.Build());
            builder.AddSetIfFeatureAvailable("NumberDrawing", "End Set");
            return builder.Build();
        }

        private void BuildEndFreeSpinsAnimation()
        {
            // The explicit feature check keeps GetAnimationById from being called when this spin's
            // features data has no Wild Reel entry.
            if (FeaturesEventDto.IsFeatureAvailable("Wild Reel"))
            {
                // Played in a temporary channel, so it runs alongside whatever follows the exit of
                // EndOfFreeSpins.
                _animationPlayer.PlayInTemporaryChannel(FeaturesEventDto.GetAnimationById("Wild Reel", "End Set"));
            }
        }

        private AbstractIntervalAction BuildBeginFreeSpinsRecoveryAnimation()
        {
            // Only the Wild Reel recovery set is restored; NumberDrawing has no recovery step
            // here.
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.AddSetIfFeatureAvailable("Wild Reel", "Recovery Set");
            return builder.Build();
        }
    }
}
