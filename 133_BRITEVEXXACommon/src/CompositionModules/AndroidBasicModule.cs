/*
 * Autofac bootstrapper that connects the running MainActivity and the Game platform to Android
 * implementations of the app's shared services. The activity and its event aggregator are
 * registered as external instances. All other entries are registered as types or factories, with
 * lifetimes chosen per service. It also hooks the activation of IAppSettings so that notifications
 * default to on.
 */
using System.Threading.Tasks;
using Android.Content;
using ApiCommunication.API.Infra.Conveyor;
using Autofac;
using Autofac.Core;
using Browser.Ng;
using Browser.Ng.Android;
using Browser.Ng.Dialogs;
using Core;
using Core.App;
using Core.Http;
using Core.Settings;
using Core.Threading;
using DynamicConfig;
using EventStreaming;
using Facebook.XA;
using InAppPurchases.Android.Common;
using Monosyne;
using SF.Common.Browser;
using SF.Common.Env;
using SF.Common.EventStreaming;
using SF.Common.SocialNetwork;
using SYDENOR.Flows.Common.Loading;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Analytics;
using BRITEVEX.Shared.Analytics.InstallationTracking;
using BRITEVEX.Shared.Common;
using BRITEVEX.Shared.FbLongLiveToken;
using BRITEVEX.Shared.Loading;
using BRITEVEX.Shared.Notifications;
using BRITEVEX.Shared.Settings;
using BRITEVEX.XA.Common.Analytics;
using BRITEVEX.XA.Common.Analytics.InstallationTracking;
using BRITEVEX.XA.Common.Browser;
using BRITEVEX.XA.Common.ExternalBrowsers;
using BRITEVEX.XA.Common.Network;
using BRITEVEX.XA.Common.Network.Http;
using BRITEVEX.XA.Common.Notifications;
using BRITEVEX.XA.Common.TextCommunicator;
using BRITEVEX.XA.Common.WebViewPopup;

namespace BRITEVEX.XA.Common.CompositionModules
{
	public class AndroidBasicModule : IModuleBootstrapper
	{
		private readonly MainActivity _activity;
		private readonly Game _game;

		public AndroidBasicModule(MainActivity activity, Game game)
		{
			_activity = activity;
			_game = game;
		}

		public void Register(ContainerBuilder builder)
		{
			// ExternallyOwned keeps the container from disposing objects whose lifetime belongs to
			// the activity.
			builder.RegisterInstance(_activity.EventAggregator).ExternallyOwned();
			builder.RegisterType<AesHelper>().As<IAesHelper>();
			// A single activity instance serves five service types. Disposal stays with Android
			// because of ExternallyOwned.
			builder.Register(_ => _activity)
				.As<InAppPurchases.Android.Common.IActivity>()
				.As<Core.App.IActivity>()
				.As<IActivityLifecycle>()
				.As<global::Android.App.Activity>()
				.As<Context>()
				.ExternallyOwned();
			
			// Created once, on first resolve, from the activity and the game platform.
			builder.Register(c=> new AndroidUserAgentProvider(_activity, _game.Platform))
				.As<IUserAgentProvider>().SingleInstance();
			builder.RegisterType<AndroidWorkManagerNotificationsProcessor>()
				.As<INotificationProcessor>()
				.SingleInstance();
			builder.RegisterType<AndroidBrowser>().As<IBrowser>();
			// Injects the main-thread task scheduler, so the communicator gets a scheduler bound
			// to the UI thread.
			builder.RegisterType<AndroidTextCommunicator>().As<ITextCommunicator>()
				.WithParameter(TypedParameter.From(_game.Platform.MainThreadEnvironment.TaskScheduler));
			builder.RegisterType<AndroidWebViewPopup>().As<IWebViewPopup>();

			builder.RegisterType<NoFullScreen>().As<IFullScreen>().SingleInstance();

			// One instance per lifetime scope tagged "Authenticated". Autofac fails to resolve it
			// outside such a scope.
			builder.RegisterType<FbLongLiveTokenProviderStub>().As<IFbLongLiveTokenProvider>()
				.InstancePerMatchingLifetimeScope("Authenticated");

			// Registers OverrideAppSettings to run on the IAppSettings instance when it is
			// activated.
			builder.OnLateRegisteredComponentActivating<IAppSettings>(e => OverrideAppSettings(e.Instance));

			// The same registration answers both the interface and the ScreenLogSender base type.
			// The next line does the same for the configuration logger.
			builder.RegisterType<AndroidScreenLogSender>().As<IScreenLogSender, ScreenLogSender>();
			builder.RegisterType<AndroidDeviceConfigurationLogger>().As<IDeviceConfigurationLogger, DeviceConfigurationLogger>();
			builder.RegisterType<AndroidRootedInfoLogSender>().As<IRootedInfoLogSender>().SingleInstance();
			builder.RegisterType<AndroidShareCommunicator>().As<IShareCommunicator>();
			// The constructor's IRequestConveyor argument is bound to the registration named
			// "Unwired", not to the default conveyor.
			builder.RegisterType<AndroidInstallationTrackingService>()
				.As<InstallationTrackingService>()
				.InstancePerMatchingLifetimeScope("Authenticated")
				.WithParameter(ResolvedParameter.ForNamed<IRequestConveyor>("Unwired"));

			builder.RegisterType<AndroidHttpClientHandlerFactory>().As<IHttpMessageHandlerFactory>().SingleInstance();
		}

		private void OverrideAppSettings(IAppSettings settings)
		{
			// Fills in true only when no value is stored, so an explicit false from the user is
			// kept.
			if (!settings.NotificationsEnabled.HasValue)
				settings.NotificationsEnabled.Value = true;
		}
	}
}
