/*
 * Couples bonus game data with optional extra info; unlike the game data, InfoData stays writable
 * after construction.
 */
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.BonusGame.Common
{
    public class BonusGameInfoData
    {
        public readonly BonusGameData BonusGameInfo;
        public object InfoData;

        public BonusGameInfoData(BonusGameData bonusGameData, object infoData = null)
        {
            BonusGameInfo = bonusGameData;
            InfoData = infoData;
        }
    }
}
