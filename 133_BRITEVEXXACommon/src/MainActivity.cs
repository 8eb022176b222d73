/*
 * Hosts the game inside an Android activity: each lifecycle override logs, calls the base class,
 * raises the matching signal on this instance's AndroidEventAggregator and then fires the matching
 * public C# event, so aggregator subscribers always run before event listeners. OnCreate
 * configures stand mode and rebuilds the application's modules bootstrapper before the base call.
 * CreateGlViewContext must run before CreateGame, because CreateGame builds the game, hooks the
 * application-wide pause and resume events and hands the game to the context it stored. Intents go
 * through HandleIntent in two cases: the current intent once the game raises Launched, and every
 * later intent from OnNewIntent. HandleIntent turns them into deeplinks for the game and then
 * passes them to the subclass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Core.Utils;
using Monosyne.Platform.Android;
using Monosyne.Src.Utils;
using Monosyne.Threading;
using BRITEVEX.Arena;
using BRITEVEX.CrashHandler;
using SM.FakePayments;
using BRITEVEX.Shared;
using BRITEVEX.XA.Common.WebViewPopup;
using Result = Android.App.Result;
using Activity = Android.App.Activity;

namespace BRITEVEX.XA.Common
{
    /// <summary>
    /// Subclasses supply the bootstrapper and a hook that runs for every handled intent. The
    /// Activity property returns the instance itself to satisfy the implemented activity
    /// interfaces.
    /// </summary>
    public abstract class MainActivity : AndroidActivity, Facebook.XA.IActivityLifecycle, InAppPurchases.Android.Common.IActivity, Core.App.IActivity
    {
        private AndroidBootstrapperBase _bootstrapper;
        /// <summary>
        /// ActivityIndex is taken from this static counter when an instance is constructed, so
        /// successive activity instances in the process get 0, 1, 2 and so on, and their log lines
        /// can be told apart.
        /// </summary>
        private static int activityIndexCounter;
        protected int ActivityIndex = activityIndexCounter++;
        protected static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("MainActivity");


        /// <summary>
        /// Stored by CreateGlViewContext so that CreateGame can give it the game; CreateGame
        /// dereferences it without a check.
        /// </summary>
        private SafeThreadSyncContext _glViewContext;

        /// <summary>
        /// Every event starts with an empty delegate, so the lifecycle methods invoke them directly
        /// without null checks, even when nothing has subscribed.
        /// </summary>
        public event Action<Bundle> Created = delegate { };
        public event Action Stopped = delegate { };
        public event Action Started = delegate { };
        public event Action Resumed = delegate { };
        public event Action Paused = delegate { };
        public event Action Destroyed = delegate { };

        public event Action<int, Result, Intent> Resulted = delegate { };
        public event Action<int, string[], Permission[]> RequestPermissionsResulted = delegate { };
        public event Action<Bundle> StateSaved = delegate { };

        public event Action<Intent> HandleIntentRequested = delegate { };

        /// <summary>
        /// Null until CreateGame runs; the pause, resume, destroy, back-press and intent paths all
        /// check it before use.
        /// </summary>
        protected SlotomaniaGame _game;

        protected abstract void OnHandleIntent(Intent intent);

        protected abstract AndroidBootstrapperBase CreateBootstrapper(IEnumerable<BRITEVEX.AutofacExtensions.IModuleBootstrapper> additionalModules);

        public AndroidEventAggregator EventAggregator { get; private set; }

        public Activity Activity
        {
            get { return this; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            Log.Info($"MainActivity#{ActivityIndex}.OnCreate");

            // A missing intent or missing intent data yields an empty string, so stand mode is
            // configured from the launch URI only when there is one.
            var data = Intent?.Data == null ? string.Empty : Intent.Data.ToString();
            StandMode.SetStandModeConfiguration(data);
            AndroidWebViewUtility.EnsureDataDirectorySuffix(this);

            // InitializeModulesBootstrapper creates a new instance on each call, so every OnCreate
            // replaces the application's previous modules bootstrapper.
            var mainApplication = (MainApplication) Application;
            mainApplication.InitializeModulesBootstrapper();
            // workaround for AsyncTask warning
            try
            {
                var handlerClass = Java.Lang.Class.ForName("android.os.AsyncTask");
            }
            catch { }

            base.OnCreate(bundle);

            // The main-thread environment is bound to the current thread only when it has no
            // synchronization context yet; OnStart repeats the same check.
            if (Platform.MainThreadEnvironment.SynchronizationContext == null)
            {
                Log.Info("OnCreate. Trying to set SynchronizationContext for MainThreadEnvironment");
                Platform.MainThreadEnvironment.AssignThread();
            }
            // Each activity instance gets a fresh aggregator, and OnDestroy disposes it after the
            // Destroyed event.
            EventAggregator = new AndroidEventAggregator();
            EventAggregator.OnCreate.Raise(new Tuple<Activity, Bundle>(this, bundle));
            var bootstrapper = mainApplication.ModulesBootstrapper;
            // A second Initialize call happens only when IsCompleted is already true;
            // InitializeModulesBootstrapper above made the first call.
            if (bootstrapper.IsCompleted)
            {
                bootstrapper.Initialize();
            }

            Created(bundle);
        }

        protected override ThreadSyncContext CreateGlViewContext()
        {
            _glViewContext = new SafeThreadSyncContext();
            return _glViewContext;
        }

        /// <summary>
        /// Subscribed to the application's AppPaused in CreateGame, so it follows the
        /// application-wide background detection and not this activity's own OnPause; it does
        /// nothing while no game exists.
        /// </summary>
        private void OnApplicationPaused()
        {
            if (_game != null)
            {
                _game.EventAggregator.AppPaused.Raise();
                Log.Info($"MainActivity#{ActivityIndex}.OnApplicationPaused: game.EventAggregator.AppPaused.Raise() completed.");
            }
        }

        /// <summary>
        /// Counterpart of OnApplicationPaused, driven by the application's AppResumed event.
        /// </summary>
        private void OnApplicationResumed()
        {
            if (_game != null)
            {
                _game.EventAggregator.AppResumed.Raise();
                Log.Info($"MainActivity#{ActivityIndex}.OnApplicationResumed: game.EventAggregator.AppResumed.Raise() completed.");
            }
        }

        protected override void OnStart()
        {
            Log.Info($"MainActivity#{ActivityIndex}.OnStart");

            base.OnStart();

            if (Platform.MainThreadEnvironment.SynchronizationContext == null)
            {
                Log.Info("OnStart. Trying to set SynchronizationContext for MainThreadEnvironment");
                Platform.MainThreadEnvironment.AssignThread();
            }

            EventAggregator.OnStart.Raise();
			Log.Info($"MainActivity#{ActivityIndex}.OnStart: EventAggregator.OnStart.Raise() completed.");

            Started();
        }


        /// <summary>
        /// The game is destroyed and its Launched handler removed before anything else. The
        /// application-level handlers are then detached so that a destroyed activity is no longer
        /// called on later app pauses or resumes. The aggregator is disposed only after Destroyed
        /// has fired, and logs are flushed last.
        /// </summary>
        protected override void OnDestroy()
        {
            if (_game != null)
            {
                _game.Destroy();
                _game.EventAggregator.Launched.Unsubscribe(OnGameLaunched);
            }

            Log.Info($"MainActivity#{ActivityIndex}.OnDestroy");

            var mainApplication = (MainApplication)Application;
            mainApplication.AppPaused -= OnApplicationPaused;
            mainApplication.AppResumed -= OnApplicationResumed;

            base.OnDestroy();

            EventAggregator.OnDestroy.Raise();
            Log.Info($"MainActivity#{ActivityIndex}.OnDestroy: EventAggregator.OnDestroy.Raise() completed.");

            Destroyed();

            EventAggregator.Dispose();

            XLog.LogManager.Default.Flush();
        }

        protected override void OnResume()
        {
            Log.Info($"MainActivity#{ActivityIndex}.OnResume");

            base.OnResume();
            Log.Info($"MainActivity#{ActivityIndex}.OnResume: base.OnResume() completed.");

            EventAggregator.OnResume.Raise();
            Log.Info($"MainActivity#{ActivityIndex}.OnResume: EventAggregator.OnResume.Raise() completed.");


            Resumed();
            Log.Info($"MainActivity#{ActivityIndex}.OnResume: Resumed() completed.");


        }

        protected override void OnPause()
        {
            Log.Info($"MainActivity#{ActivityIndex}.OnPause");

            base.OnPause();
            Log.Info($"MainActivity#{ActivityIndex}.OnPause: base.OnPause() completed.");

            EventAggregator.OnPause.Raise();
            Log.Info($"MainActivity#{ActivityIndex}.OnPause: EventAggregator.OnPause.Raise() completed.");

            Paused();
            Log.Info($"MainActivity#{ActivityIndex}.OnPause: Paused() completed.");
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Workaround for the Xamarin Framework bug https://xamarin.github.io/bugzilla-archives/19/19917/bug.html
            // When outState is empty Android triggers decompress empty array and this results with native crash
            outState.PutString("WORKAROUND_FOR_BUG_19917_KEY", "WORKAROUND_FOR_BUG_19917_VALUE");
            base.OnSaveInstanceState(outState);

            StateSaved(outState);
        }

        protected override void OnStop()
        {
            Log.Info($"MainActivity#{ActivityIndex}.OnStop");

            base.OnStop();

            EventAggregator.OnStop.Raise();
			Log.Info($"MainActivity#{ActivityIndex}.OnStop: EventAggregator.OnStop.Raise() completed.");

            Stopped();
        }

        /// <summary>
        /// Intent is replaced first, so later reads of Intent, for example in OnGameLaunched, see
        /// the newest intent. HandleIntentRequested subscribers run before the game's deeplink
        /// handling.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            Intent = intent;

            Log.Info($"MainActivity#{ActivityIndex}.OnNewIntent");

            base.OnNewIntent(intent);

            EventAggregator.OnNewIntent.Raise(intent);
			Log.Info($"MainActivity#{ActivityIndex}.OnNewIntent: EventAggregator.OnNewIntent.Raise() completed.");

            HandleIntentRequested(intent);
            HandleIntent(intent);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            Log.Info($"MainActivity#{ActivityIndex}.OnActivityResult(int requestCode = {requestCode}, Result resultCode = {resultCode}, Intent data = {data.ToDebugString()})");

            base.OnActivityResult(requestCode, resultCode, data);

            Resulted(requestCode, resultCode, data);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            Log.Info($"MainActivity#{ActivityIndex}.OnRequestPermissionsResult(int requestCode = {requestCode}, string[] permissions = {permissions}, Permission[] grantResults = {grantResults})");

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            RequestPermissionsResulted(requestCode, permissions, grantResults);
        }

        public override Monosyne.Platform.Android.AndroidPlatformOptions CreatePlatformOptions()
        {
            var options = new AndroidPlatformOptions();
            return options;
        }

        /// <summary>
        /// A back press reaches the base class only while the game state is Running; with no game,
        /// or in any other state, it is swallowed.
        /// </summary>
        public override void OnBackPressed()
        {
            if (_game?.GameState == global::Monosyne.GameState.Running)
                base.OnBackPressed();
        }

        public override Monosyne.Game CreateGame(Monosyne.Platform.IPlatform platform)
        {
            Log.Info("CreateGame started");
            // Guard is bound to the game-thread environment before any game objects are built.
            Guard.Initialize(Platform.GameThreadEnvironment);
             Log.Info($"GameThreadEnvironment.SynchronizationContext is null: {Platform.GameThreadEnvironment.SynchronizationContext == null}");
            Log.Info($"MainThreadEnvironment.SynchronizationContext is null: {Platform.MainThreadEnvironment.SynchronizationContext == null}");

            platform.GameView.Fullscreen = true;
            var mainApplication = (MainApplication) Application;

            Log.Info("Creating bootstrapper");
            // The additional modules come from the early bootstrapper's app config, so the
            // application must have run InitializeEarlyBootstrapper before this point.
            _bootstrapper = CreateBootstrapper(mainApplication.EarlyBootstrapper.AppConfig.AdditionalModules);

            // The Android exit action is wrapped together with the main-thread environment before
            // it is handed to the game.
            var applicationExitAction = new SF.Common.ApplicationExitDecorator(new AndroidApplicationExit(this), platform.MainThreadEnvironment);

            Log.Info("Creating AndroidSlotomaniaGame");
            _game = new SafeSlotomaniaGame(
                Platform,
                applicationExitAction,
                _bootstrapper,
                mainApplication.ModulesBootstrapper,
                mainApplication.EarlyBootstrapper);
            Log.Info("AndroidSlotomaniaGame created");
            
            // Through this subscription the current intent is handled once the game has launched.
            // Intents handled before CreateGame only reach OnHandleIntent, because _game is still
            // null then.
            _game.EventAggregator.Launched.Subscribe(OnGameLaunched);

            // These subscriptions are removed again in OnDestroy.
            mainApplication.AppPaused += OnApplicationPaused;
            mainApplication.AppResumed += OnApplicationResumed;

            // Relies on CreateGlViewContext having already assigned _glViewContext.
            _glViewContext.SetGame(_game);

            return _game;
        }

        private void OnGameLaunched()
        {
            HandleIntent(Intent);
        }

        private void HandleIntent(Intent intent)
        {
            if (_game != null && intent != null)
            {
                if (intent.Action != null && !string.IsNullOrEmpty(intent.DataString))
                {
                    string categoriesLogString = intent.Categories == null ? "(null)" : string.Join(", ", intent.Categories);
                    Log.Info($"Handling intent [Action = '{intent.Action}', Categories = '{categoriesLogString}', DataString = '{intent.DataString}']");
                    if (intent.Action.StartsWith("com.facebook.application"))
                    {
                        _game.HandleDeeplink(intent.DataString);
                    }
                    else if (intent.Action == Intent.ActionView)
                    {
                        if (!intent.HasCategory(Intent.CategoryBrowsable))
                        {
                            Log.Warn("Intent does not seem to have category 'android.intent.category.BROWSABLE'. Trying to handle deeplink anyway.");
                        }
                        _game.HandleDeeplink(intent.DataString);
                    }
                }
                else
                {
                    var facebookParamsFiller = new Utils.FacebookParamsFiller();
                    string targetUrlString;
                    if (facebookParamsFiller.TryGetTargetUrl(intent, out targetUrlString))
                    {
                        Log.Info("Handling Facebook App Link Target URL: " + targetUrlString);
                        _game.HandleDeeplink(targetUrlString);
                    }
                }
            }

            // Runs on every call, including a null intent and calls made before the game exists.
            OnHandleIntent(intent);
        }

        [Conditional("DEV_BUILD")]
        private void ConfigureFakePayments()
        {
            var stringValue = Intent?.GetStringExtra("FakePaymentsEnabled");
            bool paymentFlag;

            if (!bool.TryParse(stringValue, out paymentFlag)) return;
            FakePaymentsSetting.Instance().FakePaymentsEnabled = paymentFlag;
        }
    }
}
