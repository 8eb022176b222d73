using System.Linq;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    /// <summary>
    /// What a machine's feature builder hands its components (FeatureBuilderComponentBase raises it in a
    /// FeatureBuilderEvent): the features' infos, whether each is available for the current response, and their
    /// animations by feature id and animation id.
    /// </summary>
    public class FeaturesEventDto
    {
        private readonly IFeatureBuilderInfo _info;
        private readonly IFeatureBuilderAvailable _available;
        private readonly IFeatureBuilderAnimation _animation;

        public FeaturesEventDto(IFeatureBuilderInfo info, IFeatureBuilderAvailable available, IFeatureBuilderAnimation animation)
        {
            _info = info;
            _available = available;
            _animation = animation;
        }

        public IFeatureBuilderGeneralInfo GetFeatureBuilderInfo(string featureId) => _info.GetFeatureBuilderInfoById(featureId);

        public bool IsFeatureAvailable(string featureId) => _available.IsFeatureAvailableById(featureId);

        public bool IsAnyFeatureAvailable(params string[] featureIds) => featureIds.Any(IsFeatureAvailable);

        public AbstractIntervalAction GetAnimationById(string featureId, string animationId) => _animation.BuildAnimationById(featureId, animationId);

        public AbstractIntervalAction[] GetAnimationsById(string featureId, params string[] animationIds) =>
            animationIds.Select(id => GetAnimationById(featureId, id)).ToArray();
    }
}
