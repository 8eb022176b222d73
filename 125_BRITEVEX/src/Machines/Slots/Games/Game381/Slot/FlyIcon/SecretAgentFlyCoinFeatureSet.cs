/*
 * Defines the "FlyCoinFeature" feature: when it triggers, how its fly data is built, which actions
 * play it, and which resource it watches. The detector fires if any of four checks passes, and the
 * data builder and detector both use icon index 2.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.FlyIcon
{
    public class SecretAgentFlyCoinFeatureSet : FeatureSetBase
    {
        public override string Id
        {
            get { return "FlyCoinFeature"; }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // Any one branch is enough. The branches are: last free spin, first free spin, the
            // inverse of NotStartSlotFeatureDetector, or icon 2 on the reels while not in free
            // spins. For example, a regular spin showing icon 2 triggers, while a middle free spin
            // triggers only through the inverted branch.
            return new CompositeFeatureDetector(
                new IsLastFreeSpinFeatureDetector(),
                new IsFirstFreeSpinFeatureDetector(),
                new InvertDetector(new NotStartSlotFeatureDetector()), 
                new CompositeFeatureDetector(
                    new ReelsIconIndexFeatureDetector(2),
                    new InvertDetector(new IsFreeSpinsFeatureDetector()),
                    ConditionMode.AllReturnTrue
                    ),
                ConditionMode.AnyReturnsTrue
                );
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            // Flies icons with index 2, taking their reel and line positions from the custom
            // provider.
            return new FlyIconDataBuilder(new []{2}, new CustomReelLinePositionIconInfoProvider());
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new SecretAgentFlyIconActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor("slot/popups/progressbar/icon/scene.object");
        }
    }
}
