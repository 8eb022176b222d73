/*
 * Watches a set of trade container features and raises FeatureExpired when the first of them
 * reaches its expiration time. AddMonitoredFeatures replaces the watched set with the features
 * whose expiration is finite and still in the future, then restarts a timer built with a 1000 ms
 * interval. Each tick compares every watched feature with the current UTC time from the date-time
 * service, and the first expired one stops the timer and raises the event. The feature array is
 * guarded by a lock shared by AddMonitoredFeatures and the tick handler. After Dispose,
 * AddMonitoredFeatures throws.
 */
using System;
using Monosyne.Ext;
using SF.Common.Logging;
using SF.Common.Time;
using BRITEVEX.Wall.Model.Trade;
using XLog;

namespace BRITEVEX.Wall.Main.Monitor
{
    public class WallTradeContainerFeatureExpiredMonitor : IWallTradeContainerFeatureExpiredMonitor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WallTradeContainerFeatureExpiredMonitor");

        private const int RefreshIntervalMs = 1000;
        
        /// <summary>
        /// Starts with an empty handler, so it can be invoked without a null check even when nobody
        /// has subscribed.
        /// </summary>
        public event Action FeatureExpired = () => { };

        private readonly IDateTimeService _dateTimeService;
        private readonly Monosyne.GameTimer _featureCheckerTimer;

        private readonly object _monitoredFeaturesLocker = new object();
        /// <summary>
        /// Holds only features that still had time left when they were added. It stays null until
        /// the first AddMonitoredFeatures call.
        /// </summary>
        private WallTradeContainerFeatureModel[] _monitoredFeatures;

        private bool _isDisposed;

        public WallTradeContainerFeatureExpiredMonitor(IDateTimeService dateTimeService)
        {
            _dateTimeService = dateTimeService;
            _featureCheckerTimer = new Monosyne.GameTimer(0f, RefreshIntervalMs);
        }

        public void AddMonitoredFeatures(WallTradeContainerFeatureModel[] featureModels)
        {
            if (_isDisposed)
            {
                throw new Exception("Set data in disposed object");
            }

            // Detaches the tick handler before the array is swapped, so an old tick cannot run
            // against a set that is half replaced.
            StopMonitoring();
            
            var nonIndefiniteFeatures = new System.Collections.Generic.List<WallTradeContainerFeatureModel>();
            lock (_monitoredFeaturesLocker)
            {
                foreach (var model in featureModels)
                {
                    // DateTime.MaxValue marks a feature that never expires, and such features are
                    // never watched.
                    if (model.FeatureExpirationDate != DateTime.MaxValue)
                    {
                        // Features that have already expired are dropped. For example, an
                        // expiration of 10:00:00 checked at 10:00:05 gives -5 seconds, so the
                        // feature is skipped and cannot fire the event on the next tick.
                        if ((model.FeatureExpirationDate - _dateTimeService.UtcNow()).TotalSeconds > 0)
                        {
                            nonIndefiniteFeatures.Add(model);
                        }
                    }
                }

                _monitoredFeatures = nonIndefiniteFeatures.ToArray();
            }
            
            StartMonitoring();
        }

        private void StartMonitoring()
        {
            // Stopping first also unsubscribes, so the handler is attached only once however often
            // this runs.
            StopMonitoring();

            // With nothing to watch, the timer stays stopped and FeatureExpired cannot fire.
            if (_monitoredFeatures.IsNullOrEmpty()) return;
            
            _featureCheckerTimer.Elapsed += OnTimerTick;
            _featureCheckerTimer.Start();
        }

        private void StopMonitoring()
        {
            _featureCheckerTimer.Stop();
            _featureCheckerTimer.Elapsed -= OnTimerTick;
        }

        private void OnTimerTick()
        {
            lock (_monitoredFeaturesLocker)
            {
                foreach (var model in _monitoredFeatures)
                {
                    // Zero or fewer seconds left counts as expired. Only the first expired feature
                    // found matters, because the method returns right after it.
                    if ((model.FeatureExpirationDate - _dateTimeService.UtcNow()).TotalSeconds <= 0)
                    {
                        Log.Info(LogCategory.Application | LogCategory.Feature, "Wall trade feature expired");
                        
                        // Stopping before raising the event makes one expiry produce one event.
                        // The handler runs while the lock is held.
                        StopMonitoring();
                        FeatureExpired();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Stops the timer and marks the object, so any later AddMonitoredFeatures call throws.
        /// </summary>
        public void Dispose()
        {
            StopMonitoring();
            _isDisposed = true;
        }
    }
}
