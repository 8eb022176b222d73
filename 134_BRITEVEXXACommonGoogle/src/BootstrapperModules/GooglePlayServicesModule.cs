/*
 * Registers Google platform singletons: an id service under a name, event streaming, an AdWords
 * implementation chosen by config, and the Play Services proxy bound to the game's main thread
 * environment. AdWordsSettings takes its two strings from dynamic config.
 */
using Autofac;
using DynamicConfig;
using Monosyne;
using Monosyne.Threading;
using SF.Common.Env;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.AdWords;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.XA.Common.Google;

// ReSharper disable once CheckNamespace
namespace BRITEVEX.XA.Common.Google.BootstrapperModules
{
    public class GooglePlayServicesModule: IModuleBootstrapper
    {
        private readonly Monosyne.Game _game;

        public GooglePlayServicesModule(Monosyne.Game game)
        {
            _game = game;
        }

        public void Register(ContainerBuilder builder)
        {
            // Registered only by the name "IIdService", so consumers must resolve IIdService by
            // that name.
            builder.RegisterType<GoogleIdService>().Named<IIdService>("IIdService").SingleInstance();

            builder.RegisterType<GooglePlatformEventStreaming>().As<IPlatformEventStreaming>().SingleInstance();

            // Uses GoogleAdWords when config "adwords:enabled" is true and AdWordsStub otherwise.
            builder.RegisterBasedOnCondition<IAdWords, GoogleAdWords, AdWordsStub>(ctx=> ctx.Resolve<IDynamicConfig>().Get<bool>("adwords:enabled"), false).SingleInstance();
            // The TypedParameter makes the proxy always receive the game's main thread environment
            // instead of any IThreadEnvironment in the container.
            builder.RegisterType<GooglePlayServicesProxy>().WithParameter(new TypedParameter(typeof(IThreadEnvironment), _game.Platform.MainThreadEnvironment)).As<IGooglePlayServices>().SingleInstance();

            // Each constructor string is matched by both its type and its exact parameter name.
            // With no As or lifetime call, Autofac exposes the type as itself and creates a new
            // instance per dependency.
            builder.RegisterType<AdWordsSettings>()
                .WithParameter((pi, ctx)=> pi.ParameterType == typeof(string) && pi.Name == "conversionId", (pi, ctx) => ctx.Resolve<IDynamicConfig>().Get<string>("adwords:conversion_id"))
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "saleLabel", (pi, ctx) => ctx.Resolve<IDynamicConfig>().Get<string>("adwords:payment_label"));
        }
    }
}
