/*
 * Navigation contract for the profile: callers request page changes and closing, and listen for
 * PageChanged and CloseProfileRequested. The executor interface adds PageChangeRequested and
 * ChangePage, which keeps asking for a page separate from switching to it.
 */
using System;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;

namespace BRITEVEX.PlayerProfile.UiCommon.Navigation
{
    public interface IPlayerProfileNavigation
    {
        event Action<PlayerProfilePageType> PageChanged;
        event Action<PlayerProfileCloseRequestBase> CloseProfileRequested;

        PlayerProfilePageType CurrentPage { get; }

        void RequestChangePage(PlayerProfilePageType newPage);
        void RequestCloseProfile(PlayerProfileCloseRequestBase closeResult);
    }

    public interface IPlayerProfileNavigationExecutor : IPlayerProfileNavigation
    {
        event Action<PlayerProfilePageType> PageChangeRequested;

        void ChangePage(PlayerProfilePageType newPage);
    }
}
