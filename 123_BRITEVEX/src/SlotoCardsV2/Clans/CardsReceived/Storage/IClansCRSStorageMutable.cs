/*
 * Caches a ClanInfoModel, such as one that IClanInfoModelBuilder.Create returns, and looks up user
 * names and avatars by user id.
 */
namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Storage
{
    public interface IClansCRSStorageMutable : IClansCRSStorage
    {
        void CacheClanInfo(ClanInfoModel clanInfoModel);
        string GetUserName(string userId);
		string GetUserAvatar(string userId);
	}
}
