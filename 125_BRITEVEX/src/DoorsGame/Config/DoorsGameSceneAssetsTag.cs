/*
 * Holds the asset tag strings for the doors game scene, its popups and its widget.
 */
namespace BRITEVEX.DoorsGame.Config
{
	public static class DoorsGameSceneAssetsTag
	{
		public const string DoorsGame = "doors_game";
		public const string DoorsGamePopups = "doors_game_popups";
		public const string DoorsGameWidget = "doors_game_widget";
	}
}
