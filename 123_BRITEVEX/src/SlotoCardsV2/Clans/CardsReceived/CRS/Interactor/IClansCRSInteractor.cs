/*
 * Clan logo URL by clan id, a check of whether the current user is in a clan, sending thanks, and
 * user name and avatar lookups by user id.
 */
namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Interactor
{
	public interface IClansCRSInteractor
	{
        string GetClanLogoUrl(string clanId);
        bool IsCurrentUserInClan();
        void SayThanks(string clanId);
		string GetUserName(string userId);
		string GetUserAvatar(string userId);
	}
}
