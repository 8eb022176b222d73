/*
 * Connects the AppsFlyer SDK to the app's analytics. The constructor reads the AppsFlyer UID at
 * once and reports it, or reports the error. Initialize stores one task that first applies the
 * identifier settings on a background task. It then posts SDK start-up to the activity's UI
 * thread, where a conversion listener is registered, the SDK is started with the app key and an
 * initial event is logged. Invite links are built through the SDK share helper. The helper's
 * callbacks complete a task that callers await. AppsFlyerConversionListener passes each SDK
 * attribution callback on to event streaming and raises ConversionDataSuccess with the converted
 * data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Com.Appsflyer;
using Com.Appsflyer.Share;
using Core.Utils;
using SF.Common;
using SF.Common.Env;
using SF.Common.Logging;
using BRITEVEX.Analytics.AppsFlyer;
using BRITEVEX.Analytics.EventStreaming.Events;
using EventStreaming;
using IDeviceInfo = SF.Common.Env.IDeviceInfo;

namespace BRITEVEX.XA.Common.AppsFlyer
{
    public class AndroidAppsFlyer : AppsFlyerBase
    {
        private readonly Activity _activity;
        private readonly AndroidAppsFlyerSettings _settings;
        private readonly IEventStreaming _eventStreaming;
        private readonly IDeviceInfo _deviceInfo;

        public override string AppsFlyerId => _appsFlyerId;

        public override string AppsFlyerSdk => AppsFlyerLib.Instance.SdkVersion;

        public AndroidAppsFlyer(
            Activity activity,
            AndroidAppsFlyerSettings settings,
            IEventStreaming eventStreaming,
            IDeviceInfo deviceInfo) :
            base(eventStreaming)
        {
            _activity = activity;
            _settings = settings;
            _eventStreaming = eventStreaming;
            _deviceInfo = deviceInfo;

            SetAppsFlyerId();
        }

        private void SetAppsFlyerId()
        {
            try
            {
                // Reads the UID during construction, so AppsFlyerId has a value before Initialize
                // is called.
                _appsFlyerId = AppsFlyerLib.Instance.GetAppsFlyerUID(_activity);
                SendAppsflyerId(_appsFlyerId);
            }
            catch (Exception e)
            {
                // Failure is reported instead of rethrown, so building this object never fails
                // because of the UID lookup.
                SendIdCollectingError(e);
            }
        }

        /// <summary>
        /// Only the first call starts InitializeOnce; later calls get the stored task.
        /// InitializeOnce catches every exception, so the stored task completes normally even after
        /// a failure. Later calls therefore do not retry.
        /// </summary>
        public override Task Initialize() => _initializeTask =
            _initializeTask
            ?? InitializeOnce();

        private async Task InitializeOnce()
        {
            Log.Trace(LogCategory.ThirdParty, nameof(InitializeOnce));

            try
            {
                await SetupTracking();

                // SDK start-up is posted to the UI thread, so the task returned by Initialize can
                // complete before StartTracking has run.
                _activity.RunOnUiThread(StartTracking);
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.ThirdParty, "Tracking initialization failed.", e);
            }
        }

        /// <summary>
        /// SetupTracking is awaited before start-up is posted. This way the IMEI and Android ID
        /// collection flags, the customer user ID and the Android ID data are all set before the
        /// SDK is started.
        /// </summary>
        private Task SetupTracking() =>
            TaskUtils.Run(() =>
            {
                Log.Trace(LogCategory.ThirdParty, nameof(SetupTracking));

                var instance = AppsFlyerLib.Instance;

                Log.Trace(
                    "SendIMEI:" + _settings.SendIMEI
                );
                instance.SetCollectIMEI(_settings.SendIMEI);

                Log.Trace(
                    "SendAndroidId:" + _settings.SendAndroidId
                );
                instance.SetCollectAndroidID(_settings.SendAndroidId);

                Log.Trace(
                    "CustomerUserId:" + _settings.CustomerUserId
                );
                instance.SetCustomerUserId(_settings.CustomerUserId);

                Log.Trace(
                    "DeviceUniqueIdentifier:" + _deviceInfo.DeviceUniqueIdentifier
                );
                instance.SetAndroidIdData(_deviceInfo.DeviceUniqueIdentifier);
            });

        private void StartTracking()
        {
            try
            {
                Log.Trace(LogCategory.ThirdParty, nameof(StartTracking));

                var instance = AppsFlyerLib.Instance;

                var conversionDataListener = new AppsFlyerConversionListener(_eventStreaming);
                // The handler is attached before the listener is registered, so no success
                // callback arrives without a subscriber.
                conversionDataListener.ConversionDataSuccess += OnAppsflyerConversionDataSuccessInternal;

                instance.RegisterConversionListener(_activity, conversionDataListener);

                // The SDK is started with the Application object, not with the activity.
                instance.Start(_activity.Application, _settings.AppsFlyerKey);

                Log.Info(LogCategory.ThirdParty, "Tracking started.");
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.ThirdParty, "Failed to start tracking.", e);
            }

            // This call is outside the try block, so the initial event is attempted even if
            // registration or start failed. It has its own error handling.
            TrackInitialEvent();
        }

        public override Task<string> GenerateUserInviteLink(IDictionary<string, string> customData)
        {
            // Both OneLink values must be present. If either is null or empty, the caller gets a
            // completed task with a null result instead of an exception.
            if (string.IsNullOrEmpty(_oneLinkDomain) ||
                string.IsNullOrEmpty(_oneLinkId))
            {
                Log.Error("Can't generate invite link because OneLinkDomain or OneLinkId is missing");
                return Task.FromResult((string)null);
            }

            AppsFlyerLib.Instance.SetAppInviteOneLink(_oneLinkId);
            AppsFlyerLib.Instance.SetOneLinkCustomDomain(_oneLinkDomain);

            // The completion source turns the listener's callbacks into a task. TrySetResult is
            // used so that a second callback does not throw.
            var tcs = new TaskCompletionSource<string>();
            try
            {
                var buildingLink = ShareInviteHelper.GenerateInviteUrl(_activity);
                buildingLink.SetBrandDomain(_oneLinkDomain);
                buildingLink.AddParameters(customData);

                var listener = new OneLinkResponseListener();
                listener.LinkGenerationSucceed += link =>
                {
                    tcs.TrySetResult(link);
                };

                listener.LinkGenerationFailed += link =>
                {
                    // A failed generation gives a null result, the same as missing configuration
                    // or an exception. Callers therefore see null in every failure case.
                    tcs.TrySetResult(null);
                };

                buildingLink.GenerateLink(_activity, listener);
            }
            catch (Exception e)
            {
                Log.Error("Failed to generate link", e);
                return Task.FromResult((string)null);
            }

            return tcs.Task;
        }

        private void TrackInitialEvent()
        {
            try
            {
                // Logs an event with a null name and null values, right after start-up.
                AppsFlyerLib.Instance.LogEvent(_activity, null, null);
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.ThirdParty, "Failed to track event.", e);
            }
        }
    }

    public class AppsFlyerConversionListener : Java.Lang.Object, IAppsFlyerConversionListener
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(AppsFlyerConversionListener));
        private readonly EventStreaming.IEventStreaming _eventStreaming;

        /// <summary>
        /// The event starts with an empty handler, so Invoke never finds it null.
        /// </summary>
        public event Action<IDictionary<string, string>> ConversionDataSuccess = (c) => { };

        public AppsFlyerConversionListener(
            EventStreaming.IEventStreaming eventStreaming)
        {
            _eventStreaming = eventStreaming;
        }

        public void OnAppOpenAttribution(IDictionary<string, string> paramMap)
        {
            string paramsMapString = Core.Http.UriQueryBuilder.Build(paramMap, false);

            Log.Info(LogCategory.ThirdParty, $"OnAppOpenAttribution(paramMap = {paramsMapString})");

            LogEvent(() => ES.AppsFlyerAppOpenAttributionEvent(paramsMapString));
        }

        public void OnAttributionFailure(string paramString)
        {
            Log.Warn(LogCategory.ThirdParty, $"OnAttributionFailure(paramString = {paramString})");

            LogEvent(() => ES.AppsFlyerAttributionFailureEvent(paramString));
        }

        public void OnConversionDataFail(string p0)
        {
            Log.Warn(LogCategory.ThirdParty, $"ConversionDataFail(p0 = {p0})");

            LogEvent(() => ES.AppsFlyerInstallConversionFailureEvent(p0));
        }

        public void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> p0)
        {
            // Converts the Java-valued map into the string dictionary used by the query builder
            // and the event.
            var conversionData = XA.Common.Utils.AndroidUtils.FromJavaDictionary(p0);

            string paramsMapString = Core.Http.UriQueryBuilder.Build(conversionData, false);

            // Subscribers run before the log line and the event-streaming call. If a subscriber
            // throws, neither of those happens.
            ConversionDataSuccess.Invoke(conversionData);

            Log.Info(LogCategory.ThirdParty, $"ConversionDataSuccess(p0 = {paramsMapString})");

            LogEvent(() => ES.AppsFlyerInstallConversionDataLoadedEvent(paramsMapString));
        }

        /// <summary>
        /// The factory runs inside the try block, so errors while building the event are caught as
        /// well as errors while sending it. They are logged as warnings and never thrown back into
        /// the SDK callback.
        /// </summary>
        private void LogEvent(Func<EventStreamEvent> factory)
        {
            try
            {
                var evt = factory();
                _eventStreaming.SendEvent(evt);
            }
            catch (System.Exception e)
            {
                Log.Warn(LogCategory.ThirdParty | LogCategory.Application, "Send ES event failed: " + e.Message);
            }
        }
    }
}
