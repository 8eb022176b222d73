/*
 * Assembles "TeaserFeature" from a detector for the Medusa2 wild icons on the game fields, a
 * fly-icon data builder for the same icons, the Medusa teaser action source, and a resource
 * monitor for the two teaser scenes.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game495.Teaser
{
    class MedusaMagicTeaserFeatureSet : FeatureSetBase
    {
        /// <summary>
        /// This id must stay equal to the "TeaserFeature" string that the animation components
        /// check and play.
        /// </summary>
        public override string Id
        {
            get { return "TeaserFeature"; }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new IconsDetector(Medusa2Constants.WildIcons, Medusa2Constants.GameFields);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new FlyIconDataBuilder(Medusa2Constants.WildIcons, new CustomReelLinePositionIconInfoProvider());
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new MedusaMagicTeaserActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // These paths are the same two scenes that MedusaMagicTeaserActionSource loads, so a
            // path changed in one place has to change in the other.
            return new SimpleResourceMonitor("slot/popups/wildTwink/scene.object", "slot/popups/FlyIcon/scene.object");
        }
    }
}
