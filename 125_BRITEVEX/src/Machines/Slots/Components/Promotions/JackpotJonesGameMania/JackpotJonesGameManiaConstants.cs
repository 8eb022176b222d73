/*
 * Constants for the Jackpot Jones Game Mania promotion: an icon name and ids, counts and a
 * distance for injected icons, a popup scene path, and side-bar state ids.
 */
namespace BRITEVEX.Machines.Slots.Components.Promotions.JackpotJonesGameMania
{
    /// <summary>
    /// These are const, so callers compile the values in and must be rebuilt after a change.
    /// </summary>
    public static class JackpotJonesGameManiaConstants
    {
        public const string JackpotJonesGameManiaIconName = "Jackpot Jones Game Mania";
        public const int JackpotJonesGameManiaIconId = 23;
        public const int JackpotJonesUsualArrowIconId = 20;
        public const int ReelContainingPromoIconId = 2;
        public const int IconsPerSpinnedReel = 2;
        public const int InjectedIconsMaxRowLength = 1;
        public const int InjectedIconsToSpecialIconsMinDistance = 5;
        public const string JackpotJonesBeforeBonusIntroPopup = "slot/popups/progressbar/intro/promo/scene.object";

        public const string JackpotJonesPromoArrowToPanelReyId = "green_promo";
        public const string JackpotJonesSideBarPromoSkipStateId = "skip_promo";
        /// <summary>
        /// A format pattern: string.Format(pattern, 3) gives "move_3_promo".
        /// </summary>
        public const string JackpotJonesSideBarPromoMoveStatePattern = "move_{0}_promo";
        public const string JackpotJonesSideBarPromoFinishAnimStateId = "win_promo";
    }
}
