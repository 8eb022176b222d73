/*
 * Derives level facts from a bonus game state and levels info: the current level, the level type,
 * a last-level check, the levels remaining until a special level, and a confirmation type chosen
 * from the special level.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.Interactor
{
    internal interface IElevatorMiniGameLevelInfoExtractor
    {
        int GetLevel(BonusGameState gameState);

        string GetLevelType(int level, BonusGameLevelsInfo bonusGameLevelsInfo);

        bool IsLastLevel(BonusGameState gameState, BonusGameLevelsInfo bonusGameLevelsInfo);

        int CaclulateRemainLevelsUntilSpecial(BonusGameState gameState, BonusGameLevelsInfo bonusGameLevelsInfo, string levelType = null);

        ElevatorMiniGameConfirmationType GetConfirmationTypeBasedOnSpecialLevel(BonusGameState gameState, BonusGameLevelsInfo bonusGameLevelsInfo, string levelType);
    }
}
