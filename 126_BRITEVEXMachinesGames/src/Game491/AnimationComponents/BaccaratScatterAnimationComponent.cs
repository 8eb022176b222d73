/*
 * Builds the scatter-spin animations for the Wild Reel, NumberDrawing and fly-coin or progressive
 * meter features from the current features data and spin response. The spin response chooses the
 * variant: it decides whether the Wild Reel set plays at all, and which NumberDrawing set plays
 * after the win lines. Unlike the regular-spin component, the fly-coin and meter animations here
 * run inside the returned action, not in named channels. That makes the scatter sequence wait for
 * them.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game491.AnimationComponents
{
    internal class BaccaratScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        public BaccaratScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : 
        base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
        }
        
        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            var builder =CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            
            // When the next spin is the first free spin, the Wild Reel set is skipped here; the
            // free spins start sequence plays the Wild Reel stick-on set instead.
            if (!CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin)
            {
                builder.AddSetIfFeatureAvailable("Wild Reel", "Anim Set");    
            }
            
            return builder.Build();
        }
        
        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // A scatter on a regular spin plays the NumberDrawing anim set; on any other spin,
            // such as a free spin, it plays the retrigger set.
            builder.AddSetIfFeatureAvailable(
                "NumberDrawing", 
                CurrentResponse.Spin.WasRegularSpin ? "Anim Set" : "Retrigger Set");
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var parallelBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable("ProgressiveMeterFeatureId"))
            {
                // The fly-coin intro, flight and dispose actions run in order as one branch of the
                // parallel group.
                parallelBuilder.Add(new SeriesAction(
                    FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Intro Set"),
                    FeaturesEventDto.GetAnimationById("FlyCoinFeature", "FlyAnim"),
                    FeaturesEventDto.GetAnimationById("FlyCoinFeature", "DisposeActions")
                ));

                // The meter branch waits DelayAction(900) and then DelayAction(500), 1400 in
                // total, before its anim set, so it starts while the coin branch may still be
                // running.
                parallelBuilder.Add(new SeriesAction(
                    new DelayAction(900),
                    new SeriesAction(
                        new DelayAction(500),
                        FeaturesEventDto.GetAnimationById("ProgressiveMeterFeatureId", "Anim Set")
                    )));
            }

            return parallelBuilder.Build();
        }
    }
}
