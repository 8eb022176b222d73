/*
 * Free-spin animation component for game 465 that layers the free-spin progressive meter and
 * fly-coin animations onto the data-driven free-spin transitions. Recovery into free spins shows
 * the meter start set and enables the bottom panel before the base recovery runs. At win-line time
 * it adds either the fly-and-progress animation or the plain meter start animation, and a new spin
 * waits on the fly channel. Leaving free spins only resets the meter. While the component is
 * started, entering BeginFreeSpins also plays the meter start set in a temporary channel.
 */
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game465.Slot.AnimationComponents
{
    public class PinataFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;

        public PinataFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent
        )
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Subscribed in OnStart and removed in OnStop before base.OnStop, so the extra start
            // set plays only while the component is started.
            StateMachine.BeginFreeSpins.ParamedEntered += OnStartFreespins;
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.ParamedEntered -= OnStartFreespins;

            base.OnStop();
        }

        protected override AbstractIntervalAction BuildInitToFreeSpinRecovery()
        {
            // Series order: meter "Start Set", then the bottom panel enable, then the base
            // recovery animation.
            var featureActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            featureActionBuilder.Add(FeaturesEventDto.GetAnimationById("FreeSpinProgressiveMeterFeature", "Start Set"));
            featureActionBuilder.Add(GetEnableBottomPanelAction());

            featureActionBuilder.Add(base.BuildInitToFreeSpinRecovery());

            return featureActionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var featureActionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            // Fly-coin takes precedence. The plain meter start set is used only when
            // "FlyCoinFeatureFreeSpin" is unavailable and "FreeSpinProgressiveMeterFeature" is
            // available. With neither feature, the parallel builder receives nothing.
            if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeatureFreeSpin"))
            {
                featureActionBuilder.Add(PinataActionBuilder.GetFlyAndProgressFreeSpinAnimation(FeaturesEventDto, _animationPlayer));
            }
            else if (FeaturesEventDto.IsFeatureAvailable("FreeSpinProgressiveMeterFeature"))
            {
                featureActionBuilder.Add(PinataActionBuilder.GetProgressFreeSpinAnimation(FeaturesEventDto, _animationPlayer));
            }

            return featureActionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildStartSpinAnimation()
        {
            var featureActionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            // The wait for "FlyChanellId" to stop is placed alongside the base start-spin
            // animation in one parallel composite, making it part of this transition when fly-coin
            // is available.
            featureActionBuilder.Add(base.BuildStartSpinAnimation());
            featureActionBuilder.AddActionIfFeatureAvailable("FlyCoinFeatureFreeSpin",
                new WaitForChannelStopAction("FlyChanellId", _animationPlayer));

            return featureActionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildEndFreeSpinToIdle()
        {
            // There is no base call, so the transition consists only of the meter "Reset Set", and
            // only when that feature is available.
            var featureActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            featureActionBuilder.AddSetIfFeatureAvailable("FreeSpinProgressiveMeterFeature", "Reset Set");

            return featureActionBuilder.Build();
        }

        void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            // Plays outside the transition actions, in a temporary channel, on each BeginFreeSpins
            // entry. Both spin responses are ignored.
            _animationPlayer.PlayInTemporaryChannel(FeaturesEventDto.GetAnimationById("FreeSpinProgressiveMeterFeature", "Start Set"));
        }
    }
}
