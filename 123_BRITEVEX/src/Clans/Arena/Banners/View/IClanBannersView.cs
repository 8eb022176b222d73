/*
 * Disposable view contract that reports swipes towards the previous or next banner as events.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Clans.Arena.Banners.View
{
    public interface IClanBannersView : IPresenterView, IDisposable
    {
        event Action ShowPreviousBannerSwipe;
        event Action ShowNextBannerSwipe;
    }
}
