// Stand-in for Google Play services' Android.Gms.Common.GoogleApiAvailability: the availability check (answered by
// PlayServicesStandIn), whether an error is one the player can resolve, its error dialog and its name.
using Android.App;
using Android.Content;

namespace Android.Gms.Common
{
    public partial class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public virtual int IsGooglePlayServicesAvailable(Context context) => PlayServicesStandIn.Availability;

        /// <summary>Missing, outdated, disabled or invalid services can be fixed by the player (install, update, enable).</summary>
        public virtual bool IsUserResolvableError(int errorCode) =>
            errorCode == ConnectionResult.ServiceMissing || errorCode == ConnectionResult.ServiceVersionUpdateRequired ||
            errorCode == ConnectionResult.ServiceDisabled || errorCode == ConnectionResult.ServiceInvalid;

        /// <summary>The dialog that leads the player to fix the error, or null when the player cannot.</summary>
        public virtual Dialog GetErrorDialog(Activity activity, int errorCode, int requestCode) =>
            IsUserResolvableError(errorCode) ? new Dialog(activity) { Message = GetErrorString(errorCode) } : null;

        public virtual string GetErrorString(int errorCode)
        {
            switch (errorCode)
            {
                case ConnectionResult.Success: return "SUCCESS";
                case ConnectionResult.ServiceMissing: return "SERVICE_MISSING";
                case ConnectionResult.ServiceVersionUpdateRequired: return "SERVICE_VERSION_UPDATE_REQUIRED";
                case ConnectionResult.ServiceDisabled: return "SERVICE_DISABLED";
                case ConnectionResult.ServiceInvalid: return "SERVICE_INVALID";
                default: return $"UNKNOWN_ERROR_CODE({errorCode})";
            }
        }
    }
}
