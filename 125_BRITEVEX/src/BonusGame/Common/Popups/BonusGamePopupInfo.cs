/*
 * Identifies a popup by id and game type, with optional data that stays null when not supplied.
 */
namespace BRITEVEX.BonusGame.Common.Popups
{
    public class BonusGamePopupInfo
    {
        public readonly string Id;
        public readonly string GameType;
        public readonly object Data;

        public BonusGamePopupInfo(string id, string gameType, object data = null)
        {
            Id = id;
            GameType = gameType;
            Data = data;
        }
    }
}
