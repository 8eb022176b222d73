/*
 * Picks a name prefix from the game model. The adventure room flag is checked first, then the club
 * flag, and any other model gets an empty string.
 */
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Utils
{
    public static class BonusGameSlotUtil
    {
        public static string GetPrefix(GameModel gameModel)
        {
            var prefix = string.Empty;

            if (gameModel.IsAdventureRoom)
            {
                prefix = "SlotoQuest";
            }
            else if (gameModel.IsEvteriaClub)
            {
                prefix = "SlotoClub";
            }

            return prefix;
        }
    }
}
