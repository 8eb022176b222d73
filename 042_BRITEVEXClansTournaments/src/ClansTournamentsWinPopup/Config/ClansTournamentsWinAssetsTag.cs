/*
 * Defines the asset tag name for the clans tournament winner popup.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Config
{
	public class ClansTournamentsWinAssetsTag
	{
		public const string ClansTournamentsWinTag = "clans_tournaments_winner_popup";
	}
}
