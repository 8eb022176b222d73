/*
 * View contract exposing the scene container node that holds the store's side bar.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SlotoStore.Presenter.Interfaces
{
    public interface ISlotoStoreNavigationBar : IPresenterView
    {
        ContainerNode SideBarContainer
        {
            get;
        }
    }
}
