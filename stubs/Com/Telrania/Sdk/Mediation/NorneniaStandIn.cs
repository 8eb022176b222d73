// Stand-in for the mediation SDK's Java side (com.telrania.sdk.mediation.Nornenia, its enums AdType, AdState and
// Nornenia$PrivacyConsent and its AdError, run by the Java host stand-in Java.Interop.JavaHost) and for the ad networks
// behind it. The Nornenia binding reaches it through JNI; it reports to the AdsListener objects added with
// addAdsManagerListener (120's IAdsListener). It plays nothing by itself: a rewarded video is available only once a
// test's own call fills its placement (Fill), and a video that is showing ends only when the player (a test) closes
// or taps it (FinishVideo, Click).
using System;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
    public static class NorneniaStandIn
    {
        private const string AdTypeName = "com/telrania/sdk/mediation/AdType";
        private const string AdStateName = "com/telrania/sdk/mediation/AdState";
        private const string RewardedVideo = "REWARDED_VIDEO";

        private static SdkClass Sdk => (SdkClass)JavaHost.Class(SdkClass.JavaName);

        /// <summary>An ad network fills the rewarded video placement: it becomes available (the listeners are told).</summary>
        public static void Fill(string placementName, string providerName = "network") => Sdk.Fill(placementName, providerName);

        /// <summary>The filled video of the placement expires: it is no longer available (the listeners are told).</summary>
        public static void Expire(string placementName) => Sdk.Expire(placementName);

        /// <summary>The player closes the video that is showing, after watching it to the end or not.</summary>
        public static void FinishVideo(bool completed) => Sdk.FinishVideo(completed);

        /// <summary>The player taps the video that is showing.</summary>
        public static void Click() => Sdk.Click();

        public static bool IsInitialized { get { lock (Sdk.Sync) return Sdk.AppId != null; } }
        public static string AppId { get { lock (Sdk.Sync) return Sdk.AppId; } }
        public static string UserId { get { lock (Sdk.Sync) return Sdk.UserId; } }

        /// <summary>The privacy consent the app set last ("RESTRICTED" or "NON_RESTRICTED"), or null.</summary>
        public static string PrivacyConsent { get { lock (Sdk.Sync) return Sdk.Consent?["name"] as string; } }

        public static IReadOnlyDictionary<string, string> CustomProperties { get { lock (Sdk.Sync) return new Dictionary<string, string>(Sdk.Properties); } }

        public static string ServerCallbackData { get { lock (Sdk.Sync) return Sdk.ServerCallbackData; } }

        /// <summary>The placement whose video is showing, or null.</summary>
        public static string ShowingPlacement { get { lock (Sdk.Sync) return Sdk.Showing?.Placement; } }

        public static int ListenerCount { get { lock (Sdk.Sync) return Sdk.Listeners.Count; } }

        /// <summary>Forgets the initialization, listeners, settings, filled videos and what is showing.</summary>
        public static void Reset()
        {
            lock (Sdk.Sync)
            {
                Sdk.AppId = Sdk.UserId = Sdk.ServerCallbackData = null;
                Sdk.Consent = null;
                Sdk.Listeners.Clear();
                Sdk.Properties.Clear();
                Sdk.Filled.Clear();
                Sdk.Showing = null;
            }
        }

        private static JavaObject Constant(string className, string name) => JavaHost.Class(className).EnumConstant(name);

        /// <summary>com.telrania.sdk.mediation.Nornenia: the SDK's static entry points.</summary>
        private sealed class SdkClass : JavaClass
        {
            public const string JavaName = "com/telrania/sdk/mediation/Nornenia";

            public readonly object Sync = new object();
            public readonly List<object> Listeners = new List<object>();
            public readonly Dictionary<string, string> Properties = new Dictionary<string, string>();
            /// <summary>Available rewarded videos by placement, with the network that filled each.</summary>
            public readonly Dictionary<string, string> Filled = new Dictionary<string, string>();
            public string AppId, UserId, ServerCallbackData;
            public JavaObject Consent;
            public (string Placement, string Provider, string TrackingId)? Showing;

            public SdkClass() : base(JavaName)
            {
            }

            protected internal override object InvokeStatic(string name, string signature, object[] args)
            {
                switch (name)
                {
                    case "getNorneniaSdkVersion":
                        return "stand-in";
                    case "init":
                        lock (Sync)
                        {
                            AppId = (string)args[1];
                            UserId = (string)args[2];
                            Consent = (JavaObject)args[3];
                        }
                        return null;
                    case "addAdsManagerListener":
                        lock (Sync)
                            if (args[0] != null && !Listeners.Contains(args[0]))
                                Listeners.Add(args[0]);
                        return null;
                    case "setPrivacyConsent":
                        lock (Sync) Consent = (JavaObject)args[0];
                        return null;
                    case "setCustomProperty":
                        lock (Sync) Properties[(string)args[0]] = (string)args[1];
                        return null;
                    case "setServerCallbackData":
                        lock (Sync) ServerCallbackData = (string)args[0];
                        return null;
                    case "getServerCallbackData":
                        lock (Sync) return ServerCallbackData;
                    case "isLoaded":
                        lock (Sync)
                            return AppId != null && (string)((JavaObject)args[0])["name"] == RewardedVideo && Filled.ContainsKey((string)args[1]);
                    case "showRewardedVideo":
                        ShowRewardedVideo((string)args[0]);
                        return null;
                }
                return base.InvokeStatic(name, signature, args);
            }

            private void Report(string name, string signature, params object[] args)
            {
                object[] listeners;
                lock (Sync)
                    listeners = Listeners.ToArray();
                foreach (var listener in listeners)
                    JavaHost.Call(listener, name, signature, args);
            }

            private void ShowRewardedVideo(string placement)
            {
                JavaObject error = null;
                string provider = null, trackingId = null;
                lock (Sync)
                {
                    if (AppId == null)
                        error = Error("NOT_INITIALIZED", "The SDK is not initialized");
                    else if (Showing != null)
                        error = Error("AD_SHOWING", $"A video is already showing for placement '{Showing.Value.Placement}'");
                    else if (!Filled.TryGetValue(placement, out provider))
                        error = Error("NOT_LOADED", $"No video is loaded for placement '{placement}'");
                    else
                    {
                        // A shown video is used up: the placement is unavailable until it is filled again.
                        Filled.Remove(placement);
                        trackingId = Guid.NewGuid().ToString("N");
                        Showing = (placement, provider, trackingId);
                    }
                }
                var rewardedVideo = Constant(AdTypeName, RewardedVideo);
                if (error != null)
                {
                    Report("onFailedToShow", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/sdk/mediation/AdError;)V",
                        placement, rewardedVideo, provider, trackingId, error);
                    return;
                }
                Report("onOpened", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", placement, rewardedVideo, provider, trackingId);
                Report("onImpression", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", placement, rewardedVideo, provider, trackingId);
                ReportState(placement, "NOT_AVAILABLE", trackingId);
            }

            public void Fill(string placement, string provider)
            {
                lock (Sync)
                    Filled[placement] = provider;
                ReportState(placement, "AVAILABLE", null);
            }

            public void Expire(string placement)
            {
                lock (Sync)
                    if (!Filled.Remove(placement))
                        return;
                ReportState(placement, "NOT_AVAILABLE", null);
            }

            private void ReportState(string placement, string state, string trackingId) =>
                Report("onStateChanged", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Lcom/telrania/sdk/mediation/AdState;Ljava/lang/String;)V",
                    placement, Constant(AdTypeName, RewardedVideo), Constant(AdStateName, state), trackingId);

            public void FinishVideo(bool completed)
            {
                var showing = Current();
                lock (Sync)
                    Showing = null;
                if (completed)
                    Report("onRewardedVideoCompleted", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", showing.Placement, showing.Provider, showing.TrackingId);
                Report("onClosed", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;Z)V",
                    showing.Placement, Constant(AdTypeName, RewardedVideo), showing.Provider, showing.TrackingId, completed);
            }

            public void Click()
            {
                var showing = Current();
                Report("onClicked", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V",
                    showing.Placement, Constant(AdTypeName, RewardedVideo), showing.Provider, showing.TrackingId);
            }

            private (string Placement, string Provider, string TrackingId) Current()
            {
                lock (Sync)
                    return Showing ?? throw new InvalidOperationException("No video is showing");
            }

            private static JavaObject Error(string code, string message)
            {
                var error = JavaHost.Class(ErrorClass.JavaName).Allocate();
                error["code"] = code;
                error["message"] = message;
                return error;
            }
        }

        /// <summary>com.telrania.sdk.mediation.AdError: a code and a message.</summary>
        private sealed class ErrorClass : JavaClass
        {
            public const string JavaName = "com/telrania/sdk/mediation/AdError";

            public ErrorClass() : base(JavaName)
            {
            }

            public override string ToString(JavaObject self) => $"AdError({self["code"]}: {self["message"]})";
        }
    }
}
