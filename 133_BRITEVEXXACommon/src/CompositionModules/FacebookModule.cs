/*
 * Assembles the Facebook stack for Android. AndroidFacebook is built from settings read out of the
 * dynamic config. It is wrapped in an active-object decorator bound to the main-thread scheduler,
 * then in a facade, and registered under an internal name. The public IFacebook adds an
 * exception-wrapping decorator on top of that named instance. The remaining entries register
 * social-network features, permissions, event-stream providers and avatar size settings on top of
 * it.
 */
using System;
using Android.Content;
using Autofac;
using DynamicConfig;
using EventStreaming;
using Facebook.Common;
using Facebook.XA;
using Facebook.XA.Enumerations;
using Monosyne;
using SF.Common.EventStreaming;
using SF.Common.SocialNetwork;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.DynamicConfigConstants;
using BRITEVEX.Shared.Login;
using BRITEVEX.Social.Facebook;
using BRITEVEX.Social.Facebook.Permissions.Events;
using BRITEVEX.XA.Common.Utils;
using SocialNetwork.Facebook;
using SocialNetwork.Facebook.Features;
using AndroidLoginBehavior = Facebook.XA.Enumerations.AndroidLoginBehavior;

namespace BRITEVEX.XA.Common.CompositionModules
{
	public class FacebookModule : IModuleBootstrapper
	{
		private readonly Game _game;
		private readonly Context _appContext;
		/// <summary>
		/// Used only when "facebook:FriendsLimit" gives no value.
		/// </summary>
		private readonly int DefaultFriendsLimit = 1000;
        private static readonly int DefaultAvaWidth = 300;
        private static readonly int DefaultAvaHeigth = 300;
        private static readonly string ClientToken = string.Empty;

        public FacebookModule(Game game, Context appContext)
		{
			_game = game;
			_appContext = appContext;
		}

		public void Register(ContainerBuilder builder)
		{
			// Name that links the inner chain to the outer decorator. Only the outer decorator is
			// exposed as plain IFacebook.
			var facebookInner = "IFacebook";

			builder.RegisterType<AndroidAppEvents>().As<IAppEvents>();
			// Chain order from inside out: AndroidFacebook, then FacebookActiveObjectDecorator on
			// the main-thread scheduler, then FacebookFacade.
			builder.Register(c => new FacebookFacade(new FacebookActiveObjectDecorator(c.Resolve<AndroidFacebook>(),
					_game.Platform.MainThreadEnvironment.TaskScheduler)))
				.Named<IFacebook>(facebookInner).SingleInstance();

			builder.Register(c =>
			{
				// Copies the shared FacebookSettings into Android settings and adds fixed options:
				// native share dialog with feed fallback, and native login with fallback.
				// DataProcessingOptions is fixed here and is not taken from the copied settings.
				var androidFacebookSettings = c.Resolve<FacebookSettings>();

				var facebookSettings = new AndroidFacebookSettings(androidFacebookSettings.AppId,
					androidFacebookSettings.AppNamespace, androidFacebookSettings.ApiVersion,
					androidFacebookSettings.Timeout, androidFacebookSettings.FriendsLimit,
					DataProcessingOptions.LimitedWithGeolocation,
					androidFacebookSettings.ClientToken,
					androidFacebookSettings.EnforceSessionChecking,
					ShareDialogMode.Native,
					ShareDialogMode.Feed,
					AndroidLoginBehavior.NATIVE_WITH_FALLBACK,
					true);

				// Activity and IActivityLifecycle resolve to the MainActivity registered in
				// AndroidBasicModule, so this module depends on that one being registered too.
				return new AndroidFacebook(c.Resolve<global::Android.App.Activity>(),
					c.Resolve<IActivityLifecycle>(),
					facebookSettings,
					c.Resolve<IFacebookApi>(),
					c.Resolve<IAppEvents>());
			}).SingleInstance();

			builder.RegisterType<AndroidFacebookApi>().As<IFacebookApi>().SingleInstance();
			// One status service per "Authenticated" scope. The Facebook client itself is
			// process-wide.
			builder.RegisterType<FacebookStatusService>().As<IFacebookStatusService>()
				.InstancePerMatchingLifetimeScope("Authenticated");

			builder.Register(c =>
			{
				// Read once, on first resolve. The app id, namespace and API version come from
				// config keys. The timeout is fixed at 60 seconds.
				var dc = c.Resolve<IDynamicConfig>();
				var facebookId = dc.Get<string>("stage_data:facebook_app_id");
				var facebookNamespace = dc.Get<string>("stage_data:facebook_namespace");
				var apiVersion = dc.Get<string>("facebook:api_version");
				var requestTimeout = TimeSpan.FromSeconds(60);
				// A missing limit falls back to 1000. A config value of 250 would be used as is.
				var friendsLimit = dc.TryGet<int>("facebook:FriendsLimit") ?? DefaultFriendsLimit;

				return new FacebookSettings(
					facebookId,
					facebookNamespace,
					apiVersion, requestTimeout, friendsLimit,
					DataProcessingOptions.LimitedWithGeolocation,
					ClientToken,
					true);
			}).SingleInstance();

			// The only plain IFacebook registration. It gets the inner chain by name, plus dynamic
			// config, event streaming and the social event aggregator.
			builder.Register(c => new FacebookWrapExceptionDecorator(c.ResolveNamed<IFacebook>(facebookInner),
					c.Resolve<IDynamicConfig>(), c.Resolve<IEventStreaming>(), c.Resolve<ISocialNetworkEventAggregator>()))
				.As<IFacebook>().SingleInstance();

			builder.RegisterType<FacebookEventStreamPermissionEventsProvider>().As<IEventStreamPermissionEventsProvider>()
				.SingleInstance();

			builder.RegisterType<BRITEVEX.Analytics.EventStreaming.FacebookEventStreamEventsProvider>()
				.As<BRITEVEX.Analytics.EventStreaming.IEventStreamSocialEventsProvider>().SingleInstance();

			builder.RegisterType<global::SocialNetwork.Facebook.Permissions.FacebookPermissionsManager>()
				.As<global::SocialNetwork.Permissions.IPermissionsManager>().SingleInstance();

			builder.RegisterType<global::SocialNetwork.Facebook.FacebookSocialNetworkFeatures>().As<IFacebookFeatures>()
				.SingleInstance();
			builder.RegisterType<global::SocialNetwork.Facebook.FacebookSocialNetwork>().As<global::SocialNetwork.ISocialNetwork>()
				.SingleInstance();

			builder.RegisterType<FacebookParamsFiller>().As<IParamsFiller>();

			// Avatars are requested at a fixed 300 by 300. The settings object is registered as
			// its own type.
			builder.RegisterInstance(new global::SocialNetwork.Facebook.Settings.FacebookSocialSettings(DefaultAvaWidth, DefaultAvaHeigth));

			builder.RegisterType<global::SocialNetwork.Facebook.Utils.FacebookUserConverter>().AsSelf();

        }
	}
}
