/*
 * Carries a bonus game's data together with the amount won, both fixed at construction.
 */
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.BonusGame.Common
{
    public class BonusGameWinDataDto
    {
        public readonly BonusGameData BonusGameInfo;
        public readonly double WinAmount;

        public BonusGameWinDataDto(BonusGameData bonusGameData, double winAmount)
        {
            BonusGameInfo = bonusGameData;
            WinAmount = winAmount;
        }
    }
}
