/*
 * Watches the banners passed to AddMonitoredBanners and signals their expiry through
 * BannerExpired; it is disposable.
 */
using BRITEVEX.InApp.API.Model;
using System;

namespace BRITEVEX.Clans.Arena.Banners.Model
{
    public interface IClanBannerExpirationMonitor : IDisposable
    {
        event Action BannerExpired;

        void AddMonitoredBanners(IBannerModel[] banners);
    }
}
