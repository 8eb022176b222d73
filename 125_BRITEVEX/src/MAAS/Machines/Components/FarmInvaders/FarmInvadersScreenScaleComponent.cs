/*
 * Configures the FarmInvaders screen scale in the constructor by registering one settings set
 * under AspectType.Unknown. The set has separate factors for default landscape and portrait,
 * bonus, wide, and four-, eight- and ten-reel layouts, plus top and left padding.
 */
using SF.Common.Screen;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class FarmInvadersScreenScaleComponent : ScreenScaleSettingsComponent
    {
        public FarmInvadersScreenScaleComponent(ScreenSettings screenSettings)
            : base(screenSettings)
        {
            SetSettingsByAspectType(AspectType.Unknown)
                .WithDefaultLandscape(0.9f)
                .WithDefaultPortrait(0.815f)
                .WithBonus(0.8333333f)
                .WithWide(0.8500000f)
                .WithFourReels(0.9000000f)
                .WithEightReels(0.9500000f)
                .WithTenReels(0.9550000f)
                .WithTopPadding(0.9f)
                .WithLeftPadding(1.04f);
        }
    }
}
