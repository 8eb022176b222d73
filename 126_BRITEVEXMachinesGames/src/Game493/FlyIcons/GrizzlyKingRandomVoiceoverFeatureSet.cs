/*
 * Declares a feature that is triggered by the fly icon ids and plays a random sound from a table
 * of names. It uses a stub data builder, and the sounds resource is tracked by the monitor.
 */
namespace BRITEVEX.Machines.Games.Game493.FlyIcons
{
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using System.Collections.Generic;

    using Slots.Games.Common.Features.CompositeIconsFeatures;
    using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;
    using BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.SoundActions;
    using Slots.Games.Common.Features.Builders;

    public class GrizzlyKingRandomVoiceoverFeatureSet : FeatureSetBase
    {
        public override string Id => "Play random voiceover";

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
            // The table has a single entry, so fly_voiceover_0 is the only sound this feature can
            // pick.
            return new PlayRandomSoundActionSource(new Dictionary<string, double>
            {
                {"fly_voiceover_0", 0.25}
            });
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor("slot/sounds/sounds.object");
        }
    }
}
