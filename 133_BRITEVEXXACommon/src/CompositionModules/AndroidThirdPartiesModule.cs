/*
 * Registers third-party integrations for Android: the OneReward client, the Facebook module,
 * AppsFlyer and parameter mappers. AppsFlyer registrations read the dynamic config lazily, when
 * they are first resolved. So the switch and key come from the config as loaded at that time, not
 * at container build time.
 */
using Android.Content;
using Autofac;
using DynamicConfig;
using InAppPurchases.Android.Common;
using Monosyne;
using Monosyne.Threading;
using ProductPromotions.Lite.Common.EventStreaming;
using SF.Common.EventStreaming;
using SF.Common.SocialNetwork;
using SF.Common.Thirdparties.InAppPurchases;
using SF.Common.Thirdparties.InAppPurchases.Logging;
using SF.Common.Thirdparties.InAppPurchases.Verification;
using SF.Common.User;
using BRITEVEX.Analytics.AppsFlyer;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Shared.Common;
using BRITEVEX.Shared.TotalRewardsSocial.Communicator;
using BRITEVEX.XA.Common.AppsFlyer;
using BRITEVEX.XA.Common.Callbacks;
using BRITEVEX.XA.Common.TRS;
using BRITEVEX.XA.Common.Utils;
using InAppPurchaseType = InAppPurchases.Android.Common.InAppPurchaseType;

namespace BRITEVEX.XA.Common.CompositionModules
{
	public class AndroidThirdPartiesModule : IModuleBootstrapper
	{
		private readonly Game _game;
		private readonly Context _appContext;

		public AndroidThirdPartiesModule(Game game, Context appContext)
		{
			_game = game;
			_appContext = appContext;
		}

		public void Register(ContainerBuilder builder)
		{
			// Bound to the game's main-thread environment and created once per "Authenticated"
			// lifetime scope.
			builder.RegisterType<AndroidOneReward>()
				.As<IOneReward>()
				.WithParameter(new TypedParameter(typeof(IThreadEnvironment), _game.Platform.MainThreadEnvironment))
				.InstancePerMatchingLifetimeScope("Authenticated")
				;

			builder.RegisterModule(new FacebookModule(_game, _appContext));

			// Chooses between the real AppsFlyer client and its stub, based on the
			// "apps_flyer:enabled" config flag.
			builder.RegisterBasedOnCondition<IAppsFlyer, AndroidAppsFlyer, AppsFlyerStub>(
					(ctx) => ctx.Resolve<IDynamicConfig>().Get<bool>("apps_flyer:enabled"), false)
				.SingleInstance();

			// Built once from the AppsFlyer key in the dynamic config, the app settings Guid and
			// the Android device info. This needs all three to be resolvable on first use.
			builder.Register(ctx => new AndroidAppsFlyerSettings(
				ctx.Resolve<IDynamicConfig>().Get<string>("apps_flyer:apps_flyer_key"),
				ctx.Resolve<IAppSettings>().Guid.Value,
				ctx.Resolve<AndroidDeviceInfo>()
			)).SingleInstance();


			builder.RegisterType<AndroidParamsMapper>().As<ParamsMapperBase>();
			// FacebookModule also registers FacebookParamsFiller as IParamsFiller. Autofac keeps
			// both registrations: a single resolve gets the last one, and an enumerable resolve
			// gets both.
			builder.RegisterType<FacebookParamsFiller>().As<IParamsFiller>();
		}
	}
}
