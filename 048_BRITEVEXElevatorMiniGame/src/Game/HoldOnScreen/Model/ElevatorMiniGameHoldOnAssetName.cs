/*
 * Keys of the popup text assets fetched by the hold-on interactor; the fields are public static
 * and not readonly, so they can be reassigned.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.Model
{
    internal class ElevatorMiniGameHoldOnAssetName
    {
        public static string LevelsUntilShinyAssetName = "hold_on_levels_until_shiny_text";
        public static string ShinyLevelAssetName = "hold_on_shiny_level_text";
        public static string LastLevelsDesciptionAssetName = "hold_on_last_levels_text";
        public static string DontQuitTextAssetName = "do_not_quit_text";
    }
}
