/*
 * Game-wide constants for icon ids, the bonus number, a reel index and a popup scene path.
 */
namespace BRITEVEX.Machines.Games.Game265.Slot
{
    internal static class LovePandaConstants
    {
        public const string EndPromoFreespinsScenePath = "slot/popups/promo/freespins/scene.object";
        public const int ScatterIconIndex = 1;
        public const int ScatterBonusNumber = 1;

        /// <summary>
        /// Seven icon ids, 5 through 11.
        /// </summary>
        public static readonly int[] HiLowIconIds = { 5, 6, 7, 8, 9, 10, 11 };

        public const int SpecialAnimatedScatterReel = 2;
    }
}
