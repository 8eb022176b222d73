/*
 * Tag strings that name snakes remote resource bundles; Board is the tag the open commands request
 * before opening a screen.
 */
namespace BRITEVEX.Snakes
{
	public static class SnakesRemoteResourcesTags
	{
		public const string All = "snakes_all";
		
		public const string Board = "snakes_board";

		public const string Widget = "snakes_widget";

		public const string DiceReceivedPopup = "snakes_dice_received_popup";
	}
}
