/*
 * Registers the coins-grab icon animation feature under the id that the respin and regular spin
 * components query. It creates its action source, data builder, detector and resource monitor. The
 * same two resource paths go to both the action source and the monitor.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.IconsAnimation
{
    public class MolezillaCoinsGrabIconsAnimationFeatureSet : FeatureSetBase
    {
        private readonly string _iconsResourcePath;
        private readonly string _teaserResourcePath;

        public MolezillaCoinsGrabIconsAnimationFeatureSet(string iconsResourcePath, string teaserResourcePath)
        {
            _iconsResourcePath = iconsResourcePath;
            _teaserResourcePath = teaserResourcePath;
        }

        public override string Id
        {
            // This string must match the "CoinsGrabIconsAnimationFeature" literal used by the
            // animation components, or their availability checks and set lookups will not find
            // this feature.
            get { return "CoinsGrabIconsAnimationFeature"; }
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new MolezillaCoinsGrabIconsAnimationActionSource(_iconsResourcePath, _teaserResourcePath);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new MolezillaCoinsGrabIconsAnimationDataBuilder();
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new MolezillaCoinsGrabIconsAnimationFeatureDetector();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // The monitor watches the same icon and teaser paths that the action source receives.
            return new SimpleResourceMonitor(_iconsResourcePath, _teaserResourcePath);
        }
    }
}
