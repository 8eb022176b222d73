/*
 * RequestChangePage only raises PageChangeRequested; CurrentPage changes and PageChanged fires
 * only when ChangePage is called. A close request goes straight to CloseProfileRequested.
 */
using System;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;

namespace BRITEVEX.PlayerProfile.UiCommon.Navigation
{
    public class PlayerProfileNavigationExecutor : IPlayerProfileNavigationExecutor
    {
        /// <summary>
        /// Each event starts with a no-op handler, so raising it with no subscribers does not throw
        /// a NullReferenceException.
        /// </summary>
        public event Action<PlayerProfilePageType> PageChanged = (i) => { };
        public event Action<PlayerProfilePageType> PageChangeRequested = (i) => { };

        public event Action<PlayerProfileCloseRequestBase> CloseProfileRequested = (i) => { };

        /// <summary>
        /// Holds the enum's default value until the first ChangePage call.
        /// </summary>
        public PlayerProfilePageType CurrentPage { get; private set; }

        public void RequestChangePage(PlayerProfilePageType newPage)
        {
            PageChangeRequested(newPage);
        }

        public void ChangePage(PlayerProfilePageType newPage)
        {
            CurrentPage = newPage;
            PageChanged(CurrentPage);
        }

        public void RequestCloseProfile(PlayerProfileCloseRequestBase closeResult)
        {
            CloseProfileRequested(closeResult);
        }
    }
}
