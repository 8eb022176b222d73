/*
 * Binds the wild animation feature under the id "IconAnimationFeature". Each factory call creates
 * a new instance: the detector returns whether wilds are on win lines, the data builder collects
 * them by position, and the action source supplies the animation sets.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildAnimationFeature
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class ChasingFirefliesWildAnimationFeatureSet : FeatureSetBase
    {
        public override string Id => "IconAnimationFeature";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new ChasingFirefliesWildAnimationDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new ChasingFirefliesWildAnimationDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new ChasingFirefliesWildAnimationActionSource();
        }
    }
}
