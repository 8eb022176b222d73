/*
 * Defines the integer hero ids that the elevator mini game handles and gathers both into one
 * supported-id array.
 */
namespace BRITEVEX.ElevatorMiniGame.Api.Constants
{
    public static class ElevatorMiniGameHeroId
    {
        public const int SlotoShowHeroId = 10;
        public const int SlotoShowCastleHeroId = 12;

        /// <summary>
        /// Holds the two constants above, ids 10 and 12.
        /// </summary>
        public static int[] SupportedHeroIds = new[]
        {
            SlotoShowHeroId,
            SlotoShowCastleHeroId,
        };
    }
}
