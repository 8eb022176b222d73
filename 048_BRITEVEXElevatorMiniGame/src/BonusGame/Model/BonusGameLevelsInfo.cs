/*
 * Immutable level limits for an existing game, with special levels already sorted by ascending
 * level.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameLevelsInfo
    {
        /// <summary>
        /// Both max ids come from the premiumLevelMaxId and freemiumLevelMaxId fields of the game's
        /// info JSON.
        /// </summary>
        public BonusGameLevelsInfo(int premiumLevelMaxId, int freemiumLevelMaxId, BonusGameSpecialLevel[] specialLevels)
        {
            PremiumLevelMaxId = premiumLevelMaxId;
            FreemiumLevelMaxId = freemiumLevelMaxId;
            SpecialLevels = specialLevels;
        }

        public int PremiumLevelMaxId { get; }
        public int FreemiumLevelMaxId { get; }
        public BonusGameSpecialLevel[] SpecialLevels { get; }
    }
}
