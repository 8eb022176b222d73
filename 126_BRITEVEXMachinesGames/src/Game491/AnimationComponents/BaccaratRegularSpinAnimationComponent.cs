/*
 * Extends the data-driven regular spin animations with the fly-coin and progressive meter
 * features. Across three stages of a spin, the sequences share state through named channels on the
 * animation player. After the reels stop, the bottom panel is disabled if the progressive meter
 * feature is present. Before win lines, the fly-coin animation is started in the "FlyChanellId"
 * channel, and the panel is re-enabled while the meter animation plays. The next spin's
 * idle-to-request animation then waits for that fly channel to stop, so a coin flight started on
 * one spin finishes before the next request's animation completes.
 */
using Core.Controllers.Infra.Events;
using Core.FeaturesProtocol;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Actions;
using BRITEVEX.Machines.Slots.Components.Infra.GeneralState;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game491.AnimationComponents
{
    internal class BaccaratRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;

        public BaccaratRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            ITotalBetSegmentation totalBetSegmentation)
            : 
        base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        /// <summary>
        /// The init-animation event is not consumed: after the meter recovery set is queued, the
        /// event still goes to the base handler.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                // The meter recovery set is queued into "InitChannel" even when the progressive
                // meter feature is absent from the features data.
                _animationPlayer.AddInChannel("InitChannel", FeaturesEventDto.GetAnimationById("ProgressiveMeterFeatureId", "Recovery Set"));
            }

            return base.HandleEvent(e);
        }

        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            var parallelBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            
            // The wait for the fly channel runs in parallel with the base idle-to-request
            // animation, so the combined action ends when the slower of the two ends.
            parallelBuilder.AddActionIfFeatureAvailable(
                "FlyCoinFeature", 
                new WaitForChannelStopAction("FlyChanellId", _animationPlayer));
        
            parallelBuilder.Add(base.BuildIdleToMakeRequestAnimation());

            return parallelBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var seriesBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            
            // The panel is disabled here and re-enabled in GetFeatureAnimationBeforeWinLines under
            // the same feature check, so the two methods must keep the same condition.
            if (FeaturesEventDto.IsFeatureAvailable("ProgressiveMeterFeatureId"))
            {
                seriesBuilder.Add(GetDisableBottomPanelAction());
            }
            
            return seriesBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var seriesBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable("ProgressiveMeterFeatureId"))
            {
                // The fly-coin intro plays in the series and must finish before the flight is
                // started in its channel.
                seriesBuilder.Add(FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Intro Set"));
                // The flight and its dispose actions run in the "FlyChanellId" channel, the same
                // channel BuildIdleToMakeRequestAnimation waits on.
                seriesBuilder.Add(new PlayInChannelAction(
                    "FlyChanellId", 
                    new SeriesAction(
                        FeaturesEventDto.GetAnimationById("FlyCoinFeature", "FlyAnim"),
                        FeaturesEventDto.GetAnimationById("FlyCoinFeature", "DisposeActions")
                    ), _animationPlayer, true
                ));
                
                // Re-enabling the panel and starting the delayed meter animation happen together;
                // the meter animation plays in its own channel after DelayAction(500).
                seriesBuilder.Add(new ParallelInterval(new []
                {
                    GetEnableBottomPanelAction(),
                    new PlayInChannelAction("ProgressiveMeterChannel", new SeriesAction(
                        new DelayAction(500),
                        FeaturesEventDto.GetAnimationById("ProgressiveMeterFeatureId", "Anim Set")), 
                        _animationPlayer, true) 
                }));
            }

            return seriesBuilder.Build();
        }
    }
}
