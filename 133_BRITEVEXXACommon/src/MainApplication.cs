/*
 * Sets up the application process in stages. The constructor registers the path provider, OnCreate
 * records the client start timestamp and initial logging, and subclasses call
 * InitializeEarlyBootstrapper to build the early bootstrapper and register the activity lifecycle
 * tracker. The nested tracker watches the pause and resume of every activity, decides when the
 * whole app has gone to the background or come back, and then raises AppPaused or AppResumed.
 * GetPaths puts logs on external storage when a test write there succeeds, and otherwise in the
 * private folder.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Runtime;
using Core.Crashes;
using SF.Common.Env;
using SF.Common.Exceptions;
using BRITEVEX.Arena.Bootstrap;
using BRITEVEX.Arena.PathHelper;
using XLog;
using AndroidLog = Android.Util.Log;
using static BRITEVEX.Arena.Bootstrap.LoadingTimeTracker;
using BRITEVEX.CrashHandler;
using BRITEVEX.Shared;
using BRITEVEX.XA.Common.AppCenter;

namespace BRITEVEX.XA.Common
{
	public abstract class MainApplication : global::Android.App.Application
	{

		/// <summary>
		/// Both fields are public and stay null until the matching Initialize method has run.
		/// </summary>
		public BRITEVEX.Arena.Bootstrap.EarlyBootstrapper EarlyBootstrapper;
		public BRITEVEX.Arena.Bootstrap.ModulesBootstrapper ModulesBootstrapper;

		public event Action AppCreated = delegate { };
		public event Action AppPaused = delegate { };
		public event Action AppResumed = delegate { };

		protected MainApplication(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
			GamePathHelper.Init(GetPaths);
		}

		public override void OnCreate()
		{
			base.OnCreate();
			TrackTimeStamp(SlotomaniaClientStart);
			LogManagerInitializer.Initialize(new InitialTarget());
		}

		protected void InitializeEarlyBootstrapper(Func<Action, EarlyBootstrapper> createEarlyBootstrapper)
		{
			// UpdateTargets is handed to the factory as a callback the bootstrapper can invoke to
			// replace the log targets.
			EarlyBootstrapper = createEarlyBootstrapper(UpdateTargets);
			EarlyBootstrapper.Initialize();

			// The lifecycle tracker is registered only after the early bootstrapper has
			// initialized, so app-level pause and resume detection starts from this point.
			RegisterActivityLifecycleCallbacks(new ActivityLifecycleCallbacks(this));
		}

		public void InitializeModulesBootstrapper()
		{
			// A new instance is created on every call, replacing the earlier one; MainActivity
			// calls this from each OnCreate.
			ModulesBootstrapper = new ModulesBootstrapper(StandMode.On);
			ModulesBootstrapper.Initialize();
		}

		private Task<Paths> GetPaths()
		{
			var gameFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			var externalStorageDirectory = global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;

			//try to access the card on the phone first
			var logsFolder = Path.Combine(externalStorageDirectory, "Slotomania", "Logs");
			// Writability is probed by creating the folder and then writing and deleting a
			// throwaway file. Only UnauthorizedAccessException falls back to the private Logs
			// folder; any other exception propagates out of GetPaths.
			try
			{
				Directory.CreateDirectory(logsFolder);
				using (var file = File.Create(Path.Combine(logsFolder, "dummy.txt"))) { }
				File.Delete(Path.Combine(logsFolder, "dummy.txt"));
			}
			catch (UnauthorizedAccessException)
			{
				AndroidLog.Info("Slotomania", "Got UnauthorizedAccessException accessing external storage, fallback to write logs in private folder");
				logsFolder = Path.Combine(gameFolder, "Logs");
			}

			// Game and Cache share the private personal folder, and crash reports always stay
			// private whichever folder logs end up in. The result is returned as an already
			// completed task.
			var gamePaths = new Paths
			{
				Game = gameFolder,
				Cache = gameFolder,
				Logs = logsFolder,
				CrashReports = Path.Combine(gameFolder, "CrashReports")
			};
			return Task.FromResult(gamePaths);
		}

		public override void OnLowMemory()
		{
			base.OnLowMemory();

			var message = "   at LowMemoryWarningException()\n" + System.Environment.StackTrace;
			var ex = new LowMemoryWarningException("Device low memory", null, message);

			// A low-memory warning is collected as a crash. The stack text starts with a made-up
			// frame so the report groups under that name.
			CrashCollector.Current?.Collect(ex, isCustom: false);
		}

		private static void UpdateTargets()
		{
			var memoryTarget = new XLog.NET.Targets.InMemoryBufferTarget(524288);
			var targets = new Target[]
			{
				memoryTarget,
				new XLog.Android.Targets.LogcatTarget(LogManager.Default.Config.Formatter, "Slotomania")
			};
			LogManagerInitializer.UpdateTargets(targets);
		}

		/// <summary>
		/// Listeners run before the flush, so lines they log while the app goes to the background
		/// are flushed too.
		/// </summary>
		private void OnAppPaused()
		{
			AppPaused();
			if (LogManager.Default != null)
				LogManager.Default.Flush();
		}

		private void OnAppResumed()
		{
			AppResumed();
		}

		/// <summary>
		/// Android pauses the old activity before resuming the next one during an in-app switch, so
		/// a pause alone does not mean the app is in the background. The tracker waits CheckDelay
		/// milliseconds and treats the app as backgrounded only if no resume arrived in that time.
		/// </summary>
		private class ActivityLifecycleCallbacks : Java.Lang.Object, global::Android.App.Application.IActivityLifecycleCallbacks
		{
			private static readonly Logger Log = LogManager.Default.GetLogger("ActivityLifecycleCallbacks");

			// magic number from Facebook - https://developers.facebook.com/docs/android/change-log-sdk-50/#newapi
			private const long CheckDelay = 500;
			private readonly MainApplication _app;
			private readonly global::Android.OS.Handler _handler;
			/// <summary>
			/// _paused holds the latest activity pause or resume, _foreground the app-level state,
			/// and _check the pending delayed check. _pausedTime marks when the background was
			/// entered and starts at construction time.
			/// </summary>
			private bool _paused;
			private bool _foreground;
			private global::Java.Lang.Runnable _check;
			private DateTime _pausedTime;

			public ActivityLifecycleCallbacks(MainApplication app)
			{
				_app = app;
				_handler = new global::Android.OS.Handler();
				_pausedTime = DateTime.UtcNow;
				_foreground = true;
				_paused = false;
			}

			public void OnActivityCreated(global::Android.App.Activity activity, Bundle savedInstanceState)
            {
                var name = activity.ComponentName.ClassName;
                Log.Debug($"OnActivityCreated: {name}");
				LogInvalidAtivityName(name, activity);
            }

			private void LogInvalidAtivityName(string name, Activity activity)
			{
				// A blank name, or one containing "UNKNOWN" in any letter case, is logged. When a
				// crash collector exists, it is also reported as a tracked error that carries the
				// calling activity's class name.
				if (string.IsNullOrWhiteSpace(name) || name.ToUpper().Contains("UNKNOWN"))
				{
					Log.Error($"TrackInvalidAtivityName: {name}");
					if (CrashCollector.Current != null)
					{
						var tracker = AndroidAppCenterCrashTracker.GetInstance(CrashCollector.Current);
						tracker.TrackError(new ArgumentException($"activity.name = {name} is not valid. CallingActivity.name = {activity.CallingActivity?.ClassName}"));
					}
				}
			}

			public void OnActivityStarted(global::Android.App.Activity activity)
			{
				Log.Debug($"OnActivityStarted: {activity.ComponentName.ClassName}");
			}

			public void OnActivityResumed(global::Android.App.Activity activity)
			{
				Log.Debug($"OnActivityResumed: {activity.ComponentName.ClassName}");
				_paused = false;
				// Example: when activity A pauses and B resumes within 500 ms, wasBackground is
				// false, the pending check is cancelled and AppResumed does not fire. When the
				// check has already run, _foreground is false, so the sleep time is logged and
				// AppResumed fires.
				var wasBackground = !_foreground;
				_foreground = true;

				if (_check != null)
					_handler.RemoveCallbacks(_check);

				if (wasBackground)
				{
					var sleepTime = DateTime.UtcNow - _pausedTime;
					Log.Info($"Application went foreground, sleep time = {sleepTime}");

					_app.OnAppResumed();
				}
				else
				{
					Log.Info("Application is still in foreground");
				}
			}

			public void OnActivityPaused(global::Android.App.Activity activity)
			{
				Log.Debug($"OnActivityPaused: {activity.ComponentName.ClassName}");
				_paused = true;

				if (_check != null)
					_handler.RemoveCallbacks(_check);

				// Each pause replaces any pending check, so only the latest pause can lead to a
				// background decision. The runnable re-checks both flags when it fires, because a
				// resume may have cleared _paused in the meantime.
				_handler.PostDelayed(_check = new global::Java.Lang.Runnable(() =>
				{
					if (_foreground && _paused)
					{
						_foreground = false;
						_pausedTime = DateTime.UtcNow;
						Log.Debug($"Application went background at {_pausedTime}");

						_app.OnAppPaused();
					}
					else
					{
						Log.Info("Application is still in foreground");
					}
				}), CheckDelay);
			}

			public void OnActivitySaveInstanceState(global::Android.App.Activity activity, Bundle outState)
			{
				Log.Debug($"OnActivitySaveInstanceState: {activity.ComponentName.ClassName}");
			}

			public void OnActivityStopped(global::Android.App.Activity activity)
			{
				Log.Debug($"OnActivityStopped: {activity.ComponentName.ClassName}");
			}

			public void OnActivityDestroyed(global::Android.App.Activity activity)
			{
				Log.Debug($"OnActivityDestroyed: {activity.ComponentName.ClassName}");
			}

			/// <summary>
			/// The pending check is removed before the handler is disposed, so it cannot fire
			/// afterwards.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					if (_check != null)
						_handler.RemoveCallbacks(_check);

					_handler.Dispose();
				}
			}
		}
	}
}
