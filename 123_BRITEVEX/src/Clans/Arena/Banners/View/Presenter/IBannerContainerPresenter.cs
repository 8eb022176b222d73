/*
 * Presenter contract that shows one clan banner at a time with a chosen slide animation and can
 * clear its containers. CanShowBanner tells whether showing is possible, and events report shown,
 * clicked and timed-out banners.
 */
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.Arena.Utils.Animation;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Banners.View.Presenter
{
    public interface IBannerContainerPresenter
    {
        event Action<IClanBannerPresenter> BannerWasShown;
        event Action<IClanBannerPresenter> BannerClicked;
        event Action BannerHasTimedOut;

        void ClearContainers();

        bool CanShowBanner { get; }

        Task ShowBanner(IClanBannerPresenter banner, SlideAnimationType slideAnimationType);
    }
}
