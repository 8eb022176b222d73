/*
 * Known string values for the type of a special level.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameLevelType
    {
        public const string Regular = "regular";
        public const string Shiny = "shiny";
    }
}
