/*
 * Theme name constants; only the regular theme is defined.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Common.Model
{
    public static class ElevatorMiniGameTheme
    {
        public const string Regular = "regular";
    }
}
