/*
 * Watches a set of banners and raises BannerExpired once, when the first monitored banner's
 * expiration time has passed. AddMonitoredBanners keeps only banners that have a timer enabled,
 * expire in the future and do not expire at DateTime.MaxValue. It replaces the monitored set under
 * a lock and starts the timer only if that set is not empty. Each timer tick compares every
 * monitored banner with the current UTC time from the date-time service. The first expired banner
 * stops the timer and raises the event, so monitoring stays off until AddMonitoredBanners is
 * called again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XLog;
using SF.Common.Logging;
using SF.Common.Time;
using BRITEVEX.InApp.API.Model;
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.Clans.Arena.Banners.Model
{
    public class ClanBannerExpirationMonitor: IClanBannerExpirationMonitor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanBannerExpirationMonitor));
        private const int RefreshIntervalMs = 1000;

        /// <summary>
        /// Starts as an empty delegate, so raising it with no subscribers does nothing and cannot
        /// throw.
        /// </summary>
        public event Action BannerExpired = () => { };

        private readonly SF.Common.Time.IDateTimeService _dateTimeService;
        /// <summary>
        /// Guards _monitoredBanners, which AddMonitoredBanners replaces and OnTimerTick iterates.
        /// </summary>
        private readonly object _monitoredBannersLocker = new object();

        private readonly GameTimer _bannerCheckerTimer;

        private IBannerModel[] _monitoredBanners;
        private bool _isDisposed;

        public ClanBannerExpirationMonitor(IDateTimeService dateTimeService)
        {
            _dateTimeService = dateTimeService;
            _bannerCheckerTimer = new GameTimer(0, RefreshIntervalMs);
        }

        public void AddMonitoredBanners(IBannerModel[] banners)
        {
            if (_isDisposed)
            {
                // Once Dispose has run, the object cannot be reused.
                throw new Exception("Set data in disposed object");
            }
            
            // The timer is stopped before the set is swapped, so a tick cannot run against a
            // half-built list.
            StopMonitoring();

            var monitoredBannersList = new List<IBannerModel>();
            lock (_monitoredBannersLocker)
            {
                foreach (var bannerDataModel in banners)
                {
                    if (bannerDataModel.IsTimerEnabled)
                    {
                        var diff = bannerDataModel.ExpirationDate - _dateTimeService.UtcNow();
                        // A banner expiring exactly now is left out. For example, a banner 30 s
                        // ahead is kept and fires about 30 ticks later.
                        if (diff.TotalSeconds > 0 && bannerDataModel.ExpirationDate != DateTime.MaxValue)
                        {
                            monitoredBannersList.Add(bannerDataModel);
                        }
                    }
                }

                _monitoredBanners = monitoredBannersList.ToArray();
            }

            StartMonitoring();
        }

        private void StartMonitoring()
        {
            StopMonitoring();

            if (_monitoredBanners.IsNullOrEmpty())
            {
                return;
            }

            // StopMonitoring has just unsubscribed, so the handler is attached only once.
            _bannerCheckerTimer.Elapsed += OnTimerTick;
            _bannerCheckerTimer.Start();
        }

        private void StopMonitoring()
        {
            _bannerCheckerTimer.Stop();
            _bannerCheckerTimer.Elapsed -= OnTimerTick;
        }

        private void OnTimerTick()
        {
            lock (_monitoredBannersLocker)
            {
                foreach (var bannerDataModel in _monitoredBanners)
                {
                    var diff = bannerDataModel.ExpirationDate - _dateTimeService.UtcNow();
                    if (diff.TotalSeconds <= 0)
                    {
                        Log.Info(LogCategory.Application | LogCategory.Feature, "Clans: Banner expired");
                        // The timer stops after the first expiry, so the event is raised once per
                        // call to AddMonitoredBanners.
                        StopMonitoring();
                        BannerExpired();
                        return;
                    }
                }
            }
        }

        public void Dispose()
        {
            StopMonitoring();
            // Set after stopping, so later AddMonitoredBanners calls throw.
            _isDisposed = true;
        }
    }
}
