/*
 * Reuses the Rapid Chili fly-icon feature set but swaps in the Smokin Rapid action source bound to
 * the FlyIcon scene. The resource monitor tracks that scene together with the wild_anim resource
 * used by the intro.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Games.Game447.Slot.FlyIcon;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game489.Slot.FlyIcon
{
    public class SmokinRapidFlyIconAnimationFeatureSet : RapidChiliFlyIconAnimationFeatureSet
    {
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new SmokinRapidFlyIconFeatureActionSource("slot/popups/FlyIcon/scene.object");
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(new[] { "slot/popups/FlyIcon/scene.object", "slot/popups/FlyIcon/wild_anim" });
        }
    }
}
