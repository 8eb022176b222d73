/*
 * Declares asynchronous building of a clan navigation popup presenter for main data, with or
 * without the navigation bar.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Clans.Arena.Navigation.View.Presenter;

namespace BRITEVEX.Clans.Arena.Navigation.View.Builder
{
    public interface IClanNavigationPopupProvider
    {
        Task<IClanNavigationPopupPresenter> BuildPopup(ClanNavigationMainData mainData, bool withNavigationBar);
    }
}
