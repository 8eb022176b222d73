// Written from the program's callers: what the feature builder found on the last spin response (FeatureBuilderComponentBase
// sends it as new FeaturesEventDto(this, this, this)); the animation components ask it whether a feature is available, for a
// feature's info, and for a feature's animation sets, and it asks the builder.
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public class FeaturesEventDto
    {
        private readonly IFeatureBuilderAnimation _animation;
        private readonly IFeatureBuilderInfo _info;
        private readonly IFeatureBuilderAvailable _available;

        public FeaturesEventDto(IFeatureBuilderAnimation animation, IFeatureBuilderInfo info, IFeatureBuilderAvailable available)
        {
            _animation = animation;
            _info = info;
            _available = available;
        }

        public AbstractIntervalAction GetAnimationById(string featureId, string animationId) => _animation.BuildAnimationById(featureId, animationId);

        /// <summary>
        /// The feature's animation sets one after another.
        /// </summary>
        public AbstractIntervalAction GetAnimationsById(string featureId, params string[] animationIds) =>
            new SeriesAction(animationIds.Select(id => GetAnimationById(featureId, id)).ToArray());

        public IFeatureBuilderGeneralInfo GetFeatureBuilderInfo(string featureId) => _info.GetFeatureBuilderInfoById(featureId);

        public bool IsFeatureAvailable(string featureId) => _available.IsFeatureAvailableById(featureId);

        public bool IsAnyFeatureAvailable(params string[] featureIds) => featureIds.Any(IsFeatureAvailable);
    }
}
