/*
 * Wraps Google Play Services for availability checks and advertising id lookup.
 * GetAdvertisingIdInfo runs the blocking lookup on a thread-pool task. The lookup checks
 * availability, asks AdvertisingIdClient for the id and stores the result in _info. When Play
 * Services is unavailable or a Java exception is caught, it stores and returns an empty id with
 * limit-ad-tracking off. CheckAvailability reports success directly; otherwise it logs the error
 * and, for user-resolvable errors, shows Google's resolution dialog.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Gms.Common;
using Monosyne.Threading;
using XLog;

namespace BRITEVEX.XA.Common.Google
{
    public class GooglePlayServicesProxy : IGooglePlayServices
    {
        /// <summary>
        /// Request code handed to GetErrorDialog, so the activity result of the resolution dialog
        /// can be matched to it.
        /// </summary>
        private const int PLAY_SERVICES_RESOLUTION_REQUEST = 9000;

        private static readonly Logger Log = LogManager.Default.GetLogger("GooglePlayServicesProxy");

        private readonly Activity _activity;
        private readonly IThreadEnvironment _mainThreadEnvironment;
        /// <summary>
        /// Last lookup result; every lookup overwrites it, including the empty fallback.
        /// </summary>
        private GoogleAdvertisingIdInfo _info;

        public GooglePlayServicesProxy(Activity activity, IThreadEnvironment mainThreadEnvironment)
        {
            _activity = activity;
            _mainThreadEnvironment = mainThreadEnvironment;
        }

        /// <summary>
        /// Stays false until a lookup has finished.
        /// </summary>
        public bool IsLimitAdTrackingEnabled => _info?.IsLimitAdTrackingEnabled ?? false;

        public Task<GoogleAdvertisingIdInfo> GetAdvertisingIdInfo()
        {
            // AdvertisingIdClient blocks and throws when called on the main thread, so the lookup
            // runs off it.
            return Task.Run(() =>
            {
                return GetAdvertisingIdInfoInternal();
            });
        }

        public int IsGooglePlayServicesAvailable()
        {
            return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(_activity.ApplicationContext);
        }

        public bool CheckAvailability()
        {
            var result = IsGooglePlayServicesAvailable();
            if (result == ConnectionResult.Success)
            {
                return true;
            }

            OnGooglePlayServicesUnavailable(result);

            // Only user-resolvable errors get a dialog; other errors are just logged.
            if (GoogleApiAvailability.Instance.IsUserResolvableError(result))
            {
                Log.Info("Error is user recoverable. Trying to dislay dialog.");

                try
                {
                    var dialog = GoogleApiAvailability.Instance.GetErrorDialog(_activity, result, PLAY_SERVICES_RESOLUTION_REQUEST);
                    // A null dialog is skipped without error.
                    dialog?.Show();
                }
                catch (Java.Lang.Exception ex)
                {
                    Log.Warn("Failed to call GooglePlayServicesUtil.GetErrorDialog()", ex);
                }
            }
            else
            {
                Log.Warn("This device is not supported.");
            }

            // Returns false even when the dialog was shown, so callers must check again after the
            // user acts.
            return false;
        }

        private GoogleAdvertisingIdInfo GetAdvertisingIdInfoInternal()
        {
            var result = IsGooglePlayServicesAvailable();
            if (result != ConnectionResult.Success)
            {
                OnGooglePlayServicesUnavailable(result);
            }
            else
            {
                try
                {
                    var info = global::Google.Ads.Identifier.AdvertisingIdClient.GetAdvertisingIdInfo(_activity.ApplicationContext);
                    // The assignment caches the result and returns it in one step.
                    return _info = new GoogleAdvertisingIdInfo
                    {
                        Id = info.Id,
                        IsLimitAdTrackingEnabled = info.IsLimitAdTrackingEnabled
                    };
                }
                catch (Java.Lang.IllegalStateException ex)
                {
                    Log.Warn("IllegalStateException", ex);
                }
                catch (GooglePlayServicesNotAvailableException ex)
                {
                    Log.Warn("GooglePlayServicesNotAvailableException", ex);
                }
                catch (GooglePlayServicesRepairableException ex)
                {
                    Log.Warn("GooglePlayServicesRepairableException", ex);
                }
                catch (Java.Lang.Exception ex)
                {
                    Log.Warn("Exception", ex);
                }
            }

            // Reached when Play Services is unavailable or a Java exception was caught, so callers
            // get an info object with an empty id rather than null. Exceptions that are not Java
            // exceptions still escape through the task.
            return _info = new GoogleAdvertisingIdInfo
            {
                Id = string.Empty,
                IsLimitAdTrackingEnabled = false
            };
        }

        private void OnGooglePlayServicesUnavailable(int errorCode)
        {
            // The message holds both the numeric code and Google's text for it.
            var message = $"GooglePlayServices unavailable. ErrorCode = {errorCode}, Message = {GoogleApiAvailability.Instance.GetErrorString(errorCode)}";
            Log.Warn(message);
        }
    }
}
