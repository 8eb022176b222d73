/*
 * Passes the animation player and the shared fortune-mode view-reel provider straight to the base
 * fortune-mode component and adds no behaviour of its own.
 */
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels;

namespace BRITEVEX.Machines.Games.Game516.Slot.ViewReels
{
    public class Episode2ReelFortuneModeComponent : FortuneReelFortuneModeComponent
    {
        public Episode2ReelFortuneModeComponent(AnimationPlayerComponent animationPlayerComponent,
            FortuneReelModeViewReelProviderComponent modeViewReelProviderComponent) : base(animationPlayerComponent,
            modeViewReelProviderComponent)
        {
        }
    }
}
