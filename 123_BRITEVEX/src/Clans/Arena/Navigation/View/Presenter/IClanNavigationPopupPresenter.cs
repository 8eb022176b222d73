/*
 * Declares the navigation popup presenter. It exposes the popup view and two content holders,
 * raises five events of which only NavigationButtonClicked carries data, and accepts a bar
 * presenter through a chainable Add method.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Clans.Arena.Navigation.Model;

namespace BRITEVEX.Clans.Arena.Navigation.View.Presenter
{
    public interface IClanNavigationPopupPresenter
    {
        event Action ClosedButtonClicked;
        event Action<ClanNavigationContentViewModel> NavigationButtonClicked;
        event Action MyClanFromWallShowing;
        event Action ContentReady;
        event Action PopupOnShow;
        void SetContentHolderUp();
        void SetContentHolderDown();
        IClanNavigationPopup View { get; }
        ContainerNode MainContentHolder { get; }
        ContainerNode PreviewMyClanContentHolder { get; }
        void HideNavigationBar();
        IClanNavigationPopupPresenter AddClanNavigationBarPresenter(IClanNavigationBarPresenter presenter);
        void StartTransitionAnimation(ClanNavigationType buttonType, ContainerNode newHolder);
        /// <summary>
        /// Has the same signature as on IClanNavigationBarPresenter, as does
        /// UpdateUnreadMessagesCounter below.
        /// </summary>
        void ExternalContentChange(ClanNavigationType contentType);
        void UpdateUnreadMessagesCounter(string unreadMessagesCountText);
    }
}
