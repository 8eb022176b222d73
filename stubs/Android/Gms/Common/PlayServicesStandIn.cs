// Stand-in for Google Play services on this device (what its client library asks the services app): whether the
// services are available (a ConnectionResult code), the device's advertising id and the player's limit-ad-tracking
// choice. The advertising id is a random one made when first read, as the services make one per device; a test's own
// call sets any of them.
using System;

namespace Android.Gms.Common
{
    public static class PlayServicesStandIn
    {
        private static readonly object Sync = new object();
        private static int _availability = ConnectionResult.Success;
        private static string _advertisingId;
        private static bool _limitAdTracking;

        /// <summary>The ConnectionResult code the availability check gives (Success by default).</summary>
        public static int Availability
        {
            get { lock (Sync) return _availability; }
            set { lock (Sync) _availability = value; }
        }

        public static string AdvertisingId
        {
            get { lock (Sync) return _advertisingId ?? (_advertisingId = Guid.NewGuid().ToString()); }
            set { lock (Sync) _advertisingId = value; }
        }

        /// <summary>Whether the player opted out of ads personalization in the device's Google settings.</summary>
        public static bool LimitAdTracking
        {
            get { lock (Sync) return _limitAdTracking; }
            set { lock (Sync) _limitAdTracking = value; }
        }

        /// <summary>Services available, a new advertising id, tracking not limited.</summary>
        public static void Reset()
        {
            lock (Sync)
            {
                _availability = ConnectionResult.Success;
                _advertisingId = null;
                _limitAdTracking = false;
            }
        }
    }
}
