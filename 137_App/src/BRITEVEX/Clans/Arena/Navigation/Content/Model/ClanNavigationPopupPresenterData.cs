// What the clan navigation popup's presenter is made with (BRITEVEX.Clans.Arena.Navigation.Content.Model.
// ClanNavigationPopupPresenterData): the clan the popup shows.
namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public class ClanNavigationPopupPresenterData
    {
        public ClanNavigationPopupPresenterData(string clanId)
        {
            ClanId = clanId;
        }

        public string ClanId { get; }
    }
}
