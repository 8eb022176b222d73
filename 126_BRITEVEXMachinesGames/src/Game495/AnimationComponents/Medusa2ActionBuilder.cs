/*
 * Builds the teaser animation for "TeaserFeature" out of two animation sets, a twinkle set and a
 * fly set, and starts them at the same time. The fly set is routed through the "TeaserChannel" of
 * the animation player this builder receives. Each set, and the fly delay, is added only when the
 * feature is present in the given event data.
 */
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions.Interval;
using ParallelInterval = Monosyne.Actions.Interval.ParallelInterval;

namespace BRITEVEX.Machines.Games.Game495.AnimationComponents
{
    public class Medusa2ActionBuilder
    {
        private readonly IChannelControllable _animationPlayer;

        public Medusa2ActionBuilder(IChannelControllable animationPlayer)
        {
            _animationPlayer = animationPlayer;
        }

        public AbstractIntervalAction GetTeaserAnimation(FeaturesEventDto featuresEventDto)
        {
            // ParallelInterval starts both parts together, so the teaser lasts as long as the
            // longer part; only the fly part goes through PlayInChannelAction on "TeaserChannel",
            // while the twinkle part plays directly.
            return new ParallelInterval(TwinkAnimation(featuresEventDto),
                                        new PlayInChannelAction("TeaserChannel", FlyAnimation(featuresEventDto), _animationPlayer));
        }

        private static AbstractIntervalAction FlyAnimation(FeaturesEventDto featuresEventDto)
        {
            // The DelayAction(200) holds the fly set back relative to the twinkle set started
            // beside it; when "TeaserFeature" is absent, neither step is added and the series is
            // empty.
            return CompositeActionBuilder.CreateQuickSeriesActionBuilder(featuresEventDto)
                                         .AddIfFeatureAvailable("TeaserFeature", new DelayAction(200))
                                         .AddAnimationSetIfFeatureAvailable("TeaserFeature", "FlySetId")
                                         .Build();
        }

        private static AbstractIntervalAction TwinkAnimation(FeaturesEventDto featuresEventDto)
        {
            return CompositeActionBuilder.CreateQuickSeriesActionBuilder(featuresEventDto)
                                         .AddAnimationSetIfFeatureAvailable("TeaserFeature", "TwinkSetId")
                                         .Build();
        }
    }
}
