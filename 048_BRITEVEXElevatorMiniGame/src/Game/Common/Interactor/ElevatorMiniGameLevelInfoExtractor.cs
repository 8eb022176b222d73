/*
 * Derives level facts from a BonusGameState and a BonusGameLevelsInfo: a level's type, whether the
 * current level is the session's last, how many levels remain until a special level, and a
 * confirmation type chosen from that distance.
 */
using System;
using System.Linq;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.Interactor
{
    internal class ElevatorMiniGameLevelInfoExtractor : IElevatorMiniGameLevelInfoExtractor
    {
        public int GetLevel(BonusGameState gameState)
        {
            return gameState.Level;
        }

        public string GetLevelType(int level, BonusGameLevelsInfo bonusGameLevelsInfo)
        {
            var specialLevels = bonusGameLevelsInfo?.SpecialLevels;
            if (specialLevels == null) return "regular";

            // The first special level entry with a matching number supplies the type, lowercased.
            // A level with no entry, like missing info, is "regular".
            return specialLevels.Any(x => x.Level == level) ?
                specialLevels.FirstOrDefault(x => x.Level == level).Type.ToLower() : "regular";
        }

        public bool IsLastLevel(BonusGameState gameState,
            BonusGameLevelsInfo bonusGameLevelsInfo)
        {
            var freemiumLevelId = bonusGameLevelsInfo.FreemiumLevelMaxId;
            var premiumLevelId = bonusGameLevelsInfo.PremiumLevelMaxId;

            // The session ends at the larger of the two max ids. For example, freemium 10 and
            // premium 15 give 15.
            var lastLevelInSession = Math.Max(freemiumLevelId, premiumLevelId);

            return (GetLevel(gameState) == lastLevelInSession);
        }

        public int CaclulateRemainLevelsUntilSpecial(
            BonusGameState gameState, BonusGameLevelsInfo bonusGameLevelsInfo, string levelType)
        {
            var currentLevel = GetLevel(gameState);
            var specialLevels = bonusGameLevelsInfo?.SpecialLevels;

            if (specialLevels == null || specialLevels.Length == 0)
                return -1;

            // Takes the first entry in array order whose level is at or above the current one, so
            // it is the nearest only if the array is sorted by level. Types are compared after
            // lowercasing both sides, and a blank levelType accepts any type.
            var specialLevel = specialLevels
                .FirstOrDefault(x => !string.IsNullOrWhiteSpace(levelType) ?
                                     x.Level >= currentLevel &&
                                     x.Type.ToLower() == levelType.ToLower() :
                                     x.Level >= currentLevel);

            if (specialLevel == null)
                return -1;

            // For example, current level 3 with a match at level 7 gives 4; a match at the current
            // level gives 0.
            return specialLevel.Level - currentLevel;
        }

        public ElevatorMiniGameConfirmationType GetConfirmationTypeBasedOnSpecialLevel(
            BonusGameState gameState, BonusGameLevelsInfo bonusGameLevelsInfo, string levelType)
        {
            // A result of -1 means no special level is ahead (LastActs). A result of 0 means the
            // current level is special (ShinyLastAct if it is also the last level, otherwise
            // ShinyAct). A positive result gives UntilShinyAct.
            var remainLevels = CaclulateRemainLevelsUntilSpecial(gameState, bonusGameLevelsInfo, levelType);

            if (remainLevels < 0)
                return ElevatorMiniGameConfirmationType.LastActs;

            if (remainLevels == 0)
            {
                if (IsLastLevel(gameState, bonusGameLevelsInfo))
                    return ElevatorMiniGameConfirmationType.ShinyLastAct;

                return ElevatorMiniGameConfirmationType.ShinyAct;
            }

            return ElevatorMiniGameConfirmationType.UntilShinyAct;
        }
    }
}
