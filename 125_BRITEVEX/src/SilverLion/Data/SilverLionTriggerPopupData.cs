/*
 * Immutable struct carrying a bonus id, a game id and a restoring flag, all set once through its
 * constructor.
 */
namespace BRITEVEX.SilverLion.Data
{
    public struct SilverLionTriggerPopupData
    {
        public readonly string BonusId;
        public readonly string GameId;
        public readonly bool IsRestoring;

        public SilverLionTriggerPopupData(string bonusId, string gameId, bool isRestoring)
        {
            BonusId = bonusId;
            GameId = gameId;
            IsRestoring = isRestoring;
        }
    }
}
