/*
 * Declares the contract for a navigation bar presenter keyed by ClanNavigationType. Buttons are
 * added per type, and four events report clicks and external selections, separately for bar
 * buttons and menu buttons.
 */
using System;
using BRITEVEX.Clans.Arena.Navigation.View.Buttons;

namespace BRITEVEX.Clans.Arena.Navigation.View.Presenter
{
    public interface IClanNavigationBarPresenter
    {
        event Action<ClanNavigationType> MenuButtonClicked;
        event Action<ClanNavigationType> BarButtonClicked;
        event Action<ClanNavigationType> MenuButtonExternalSelected;
        event Action<ClanNavigationType> BarButtonExternalSelected;
        IClanNavigationBarPresenter AddMoreMenuPresenter(IClanNavigationMoreMenuPresenter presenter);
        void AddButtonToPanel(IClanNavigationButton button, ClanNavigationType buttonType);
        void ExternalContentChange(ClanNavigationType type);
        /// <summary>
        /// Takes text rather than a number, so the count is formatted before the call.
        /// </summary>
        void UpdateUnreadMessagesCounter(string unreadMessagesCountText);
        void UnSelectBarButtons();
        bool IsBarButton(ClanNavigationType type);
        int ButtonIndexOf(ClanNavigationType buttonType);
    }
}
