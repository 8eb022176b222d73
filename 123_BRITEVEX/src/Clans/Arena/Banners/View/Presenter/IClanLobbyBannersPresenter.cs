/*
 * Presenter contract for the clan lobby banners: it takes an array of banners to show, hands out
 * the next banner, toggles a loading animation, and forwards click and shown events.
 */
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Banners.View.Presenter
{
    public interface IClanLobbyBannersPresenter
    {
        event Action<IClanBannerPresenter> BannerClicked;
        event Action<IClanBannerPresenter> BannerWasShown;

        void ShowBannerLoadingAnimation();
        void HideBannerLoadingAnimation();
        void ShowBanners(IClanBannerPresenter[] banners);
        IClanBannerPresenter GetNextBanner();
    }
}
