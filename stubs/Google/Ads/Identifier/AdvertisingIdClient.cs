// Stand-in for Google Play services' advertising id client (Google.Ads.Identifier.AdvertisingIdClient, as 134 names
// it): the device's advertising id and limit-ad-tracking choice from the services (PlayServicesStandIn). As on a
// device, it fails when the services are not usable and must not be called on the main thread.
using Android.Content;
using Android.Gms.Common;

namespace Google.Ads.Identifier
{
    public partial class AdvertisingIdClient : Java.Lang.Object
    {
        public static Info GetAdvertisingIdInfo(Context context)
        {
            if (Android.OS.Looper.MainLooper != null && Android.OS.Looper.MainLooper.Thread == System.Threading.Thread.CurrentThread)
                throw new Java.Lang.IllegalStateException("Cannot be called from the main thread");
            var availability = PlayServicesStandIn.Availability;
            if (availability == ConnectionResult.ServiceMissing || availability == ConnectionResult.ServiceInvalid)
                throw new GooglePlayServicesNotAvailableException(availability);
            if (availability != ConnectionResult.Success)
                throw new GooglePlayServicesRepairableException(availability, GoogleApiAvailability.Instance.GetErrorString(availability));
            return new Info(PlayServicesStandIn.AdvertisingId, PlayServicesStandIn.LimitAdTracking);
        }

        public partial class Info : Java.Lang.Object
        {
            public Info(string id, bool isLimitAdTrackingEnabled)
            {
                Id = id;
                IsLimitAdTrackingEnabled = isLimitAdTrackingEnabled;
            }

            public virtual string Id { get; }

            public virtual bool IsLimitAdTrackingEnabled { get; }
        }
    }
}
