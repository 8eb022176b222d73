/*
 * Adds the extra-free-spins feature's "Anim Set" to the free-spins sequence that plays after the
 * reels stop, ahead of the base class's own post-stop animation. SetConfig must be called before
 * this animation is built, because the feature ID is read from the stored configuration.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.AnimationComponents
{
    using Monosyne.Actions.Interval;
    using BRITEVEX.Machines;
    using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
    using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
    using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

    public class SuperBucksDataDrivenFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        private ISlotsComponents531Configuration _configuration;

        public SuperBucksDataDrivenFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
        }

        /// <summary>
        /// Stores the configuration that GetFeatureAnimationAfterReelsStop reads the
        /// extra-free-spins feature ID from; until this runs the field is null.
        /// </summary>
        public void SetConfig(ISlotsComponents531Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var seriesBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Added before the base sequence, so the scatter reveal set plays first and the base
            // post-stop animation follows it in the same series.
            seriesBuilder.AddSetIfFeatureAvailable(_configuration.ExtraFreeSpinsFeatureId, "Anim Set");
            seriesBuilder.Add(base.GetFeatureAnimationAfterReelsStop());

            return seriesBuilder.Build();
        }
    }
}
