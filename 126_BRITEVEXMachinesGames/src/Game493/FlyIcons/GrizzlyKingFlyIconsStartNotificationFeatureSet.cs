/*
 * Declares a feature that is triggered by the same fly icon ids as the fly-coin feature and only
 * sends an UpdateProgress notification on the BRITEVEX.ChipsProgressBar event bus topic. It uses a
 * stub data builder because its action is fully set by those two strings.
 */
namespace BRITEVEX.Machines.Games.Game493.FlyIcons
{
    using Slots.Games.Common.Features.CompositeIconsFeatures;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.Communication;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Builders;

    public class GrizzlyKingFlyIconsStartNotificationFeatureSet : FeatureSetBase
    {
        public override string Id => "FlyIcons start notification";
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new IconsDetector(GrizzlyKingConstants.FlyIconIds);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new StubFeatureDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // Topic and notification are plain strings, so any listener must subscribe with
            // exactly these values.
            return new SendEventBusNotificationActionSource(
                topic: "BRITEVEX.ChipsProgressBar",
                notification: "UpdateProgress");
        }
    }
}
