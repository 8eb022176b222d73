/*
 * Sets the screen scale factors for 16:10 screens: default landscape, left padding, wide and top
 * padding, all applied in the constructor on top of the base screen settings.
 */
using SF.Common.Screen;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;

namespace BRITEVEX.MAAS.Machines.Components.ZeusCash
{
    public class ZeusCashScreenScaleComponent : ScreenScaleSettingsComponent
    {
        public ZeusCashScreenScaleComponent(ScreenSettings screenSettings)
            :base(screenSettings)
        {
            SetSettingsByAspectType(AspectType._16x10)
                .WithDefaultLandscape(.825f)
                .WithLeftPadding(1.005f)
                .WithWide(.850f)
                .WithTopPadding(.99f);
        }
    }
}
