// Stand-in for the ad SDK's Java side (com.zenteza.warren.Zenteza and its error class, run by the Java host stand-in
// Java.Interop.JavaHost) and for its ad server. 022's binding reaches it through JNI; it answers through the callbacks
// the binding declares (InitCallback, LoadAdCallback, PlayAdCallback). It plays nothing by itself: the ad server knows
// only the apps and the ads a test's own call registers (RegisterApp, Fill), and a started ad ends only when the
// player (a test) finishes or taps it (FinishAd, Click).
using System;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Com.Zenteza.Warren
{
    public static class ZentezaStandIn
    {
        /// <summary>The SDK's error codes (ZentezaException.getExceptionCode()).</summary>
        public const int NoServe = 1;
        public const int UnknownApp = 3;
        public const int NotInitialized = 9;
        public const int AdUnableToPlay = 10;
        public const int PlacementNotFound = 13;

        private static SdkClass Sdk => (SdkClass)JavaHost.Class(SdkClass.JavaName);

        /// <summary>The ad server: an app id it knows, with the app's placements.</summary>
        public static void RegisterApp(string appId, params string[] placements)
        {
            lock (Sdk.Sync)
                Sdk.Apps[appId] = placements.ToList();
        }

        /// <summary>The ad server has an ad for the placement: the next load of it succeeds.</summary>
        public static void Fill(string placementId)
        {
            lock (Sdk.Sync)
                Sdk.Filled.Add(placementId);
        }

        /// <summary>The player taps the ad that is playing.</summary>
        public static void Click() => Sdk.Click();

        /// <summary>The player closes the ad that is playing, after watching it to the end or not.</summary>
        public static void FinishAd(bool watchedToEnd) => Sdk.FinishAd(watchedToEnd);

        public static bool IsInitialized { get { lock (Sdk.Sync) return Sdk.AppId != null; } }

        /// <summary>The placement whose ad is playing, or null.</summary>
        public static string PlayingPlacement { get { lock (Sdk.Sync) return Sdk.Playing?.Placement; } }

        /// <summary>The texts set with setIncentivizedFields (userID, title, body, keepWatching, close).</summary>
        public static IReadOnlyList<string> IncentivizedFields { get { lock (Sdk.Sync) return Sdk.Incentivized; } }

        /// <summary>Forgets the apps, ads, the initialization and what is playing.</summary>
        public static void Reset()
        {
            lock (Sdk.Sync)
            {
                Sdk.Apps.Clear();
                Sdk.Filled.Clear();
                Sdk.Loaded.Clear();
                Sdk.AppId = null;
                Sdk.Playing = null;
                Sdk.Incentivized = null;
            }
        }

        internal static JavaObject Error(int code, string message)
        {
            var error = JavaHost.Class(ErrorClass.JavaName).Allocate();
            error["exceptionCode"] = code;
            error["message"] = message;
            return error;
        }

        /// <summary>com.zenteza.warren.Zenteza: the SDK's static entry points.</summary>
        private sealed class SdkClass : JavaClass
        {
            public const string JavaName = "com/zenteza/warren/Zenteza";

            public readonly object Sync = new object();
            public readonly Dictionary<string, List<string>> Apps = new Dictionary<string, List<string>>();
            public readonly HashSet<string> Filled = new HashSet<string>();
            public readonly HashSet<string> Loaded = new HashSet<string>();
            public string AppId;
            public (string Placement, object Callback)? Playing;
            public IReadOnlyList<string> Incentivized;

            public SdkClass() : base(JavaName)
            {
            }

            protected internal override object InvokeStatic(string name, string signature, object[] args)
            {
                switch (name)
                {
                    case "init":
                        // init(appId, context, callback[, settings]) or the older init(placements, appId, context, callback)
                        var old = args[0] is IList<object>;
                        Init((string)args[old ? 1 : 0], args[old ? 3 : 2]);
                        return null;
                    case "isInitialized":
                        lock (Sync) return AppId != null;
                    case "getValidPlacements":
                        lock (Sync) return AppId == null ? new List<object>() : Apps[AppId].Cast<object>().ToList();
                    case "loadAd":
                        LoadAd((string)args[0], args[args.Length - 1]);
                        return null;
                    case "canPlayAd" when args.Length == 1:
                        lock (Sync) return AppId != null && Loaded.Contains((string)args[0]);
                    case "playAd":
                        PlayAd((string)args[0], args[2]);
                        return null;
                    case "setIncentivizedFields":
                        lock (Sync) Incentivized = args.Cast<string>().ToList();
                        return null;
                    case "updateConsentStatus":
                        SetStatic("consentStatus", args[0]);
                        SetStatic("consentMessageVersion", args[1]);
                        return null;
                    case "updateCCPAStatus":
                        SetStatic("cCPAStatus", args[0]);
                        return null;
                }
                return base.InvokeStatic(name, signature, args);
            }

            private void Init(string appId, object callback)
            {
                bool known;
                lock (Sync)
                {
                    known = appId != null && Apps.ContainsKey(appId);
                    if (known)
                        AppId = appId;
                }
                if (known)
                    JavaHost.Call(callback, "onSuccess", "()V");
                else
                    JavaHost.Call(callback, "onError", "(Lcom/zenteza/warren/error/ZentezaException;)V", Error(UnknownApp, $"Unknown app id '{appId}'"));
            }

            private void LoadAd(string placement, object callback)
            {
                JavaObject error = null;
                lock (Sync)
                {
                    if (AppId == null)
                        error = Error(NotInitialized, "The SDK is not initialized");
                    else if (!Apps[AppId].Contains(placement))
                        error = Error(PlacementNotFound, $"Placement '{placement}' is not a placement of the app");
                    else if (!Filled.Contains(placement))
                        error = Error(NoServe, $"No ad for placement '{placement}'");
                    else
                        Loaded.Add(placement);
                }
                if (error == null)
                    JavaHost.Call(callback, "onAdLoad", "(Ljava/lang/String;)V", placement);
                else
                    JavaHost.Call(callback, "onError", "(Ljava/lang/String;Lcom/zenteza/warren/error/ZentezaException;)V", placement, error);
            }

            private void PlayAd(string placement, object callback)
            {
                JavaObject error = null;
                lock (Sync)
                {
                    if (AppId == null)
                        error = Error(NotInitialized, "The SDK is not initialized");
                    else if (!Loaded.Contains(placement))
                        error = Error(AdUnableToPlay, $"No ad is loaded for placement '{placement}'");
                    else if (Playing != null)
                        error = Error(AdUnableToPlay, $"An ad is already playing for placement '{Playing.Value.Placement}'");
                    else
                    {
                        // A played ad is used up: the placement has to be filled and loaded again.
                        Loaded.Remove(placement);
                        Filled.Remove(placement);
                        Playing = (placement, callback);
                    }
                }
                if (error == null)
                    JavaHost.Call(callback, "onAdStart", "(Ljava/lang/String;)V", placement);
                else
                    JavaHost.Call(callback, "onError", "(Ljava/lang/String;Lcom/zenteza/warren/error/ZentezaException;)V", placement, error);
            }

            public void Click()
            {
                var playing = Current();
                JavaHost.Call(playing.Callback, "onAdClick", "(Ljava/lang/String;)V", playing.Placement);
            }

            public void FinishAd(bool watchedToEnd)
            {
                var playing = Current();
                lock (Sync)
                    Playing = null;
                if (watchedToEnd)
                {
                    JavaHost.Call(playing.Callback, "onAdViewed", "(Ljava/lang/String;)V", playing.Placement);
                    JavaHost.Call(playing.Callback, "onAdRewarded", "(Ljava/lang/String;)V", playing.Placement);
                }
                JavaHost.Call(playing.Callback, "onAdEnd", "(Ljava/lang/String;)V", playing.Placement);
            }

            private (string Placement, object Callback) Current()
            {
                lock (Sync)
                    return Playing ?? throw new InvalidOperationException("No ad is playing");
            }
        }

        /// <summary>com.zenteza.warren.error.ZentezaException: its code and message.</summary>
        private sealed class ErrorClass : JavaClass
        {
            public const string JavaName = "com/zenteza/warren/error/ZentezaException";

            public ErrorClass() : base(JavaName, "java/lang/Exception")
            {
            }

            protected internal override object Invoke(JavaObject self, string name, string signature, object[] args) =>
                name == "getLocalizedMessage" ? self["message"] : base.Invoke(self, name, signature, args);

            public override string ToString(JavaObject self) => $"{Name.Replace('/', '.')}: {self["message"]}";
        }
    }
}
