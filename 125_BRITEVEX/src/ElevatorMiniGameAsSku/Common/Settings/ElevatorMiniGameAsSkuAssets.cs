/*
 * Holds the asset tags of the play-now popup and the game-unavailable popup.
 */
namespace BRITEVEX.ElevatorMiniGameAsSku.Common.Settings
{
	public static class ElevatorMiniGameAsSkuAssets
	{
		public const string PlayGameNowPopupTag = "play_elevator_mini_game_now_popup";
		public const string GameUnavailablePopupTag = "elevator_mini_game_unavailable_popup";
	}
}
