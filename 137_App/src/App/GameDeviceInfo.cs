using Android.App;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.XA.Common;
using SF.Common;
using SF.Common.Env;
using SF.Common.Model;

namespace BRITEVEX.App
{
    /// <summary>
    /// The device as the Google Play build of the game reports it.
    /// </summary>
    public class GameDeviceInfo : AndroidDeviceInfo
    {
        public GameDeviceInfo(Activity activity) : base(activity)
        {
        }

        public override string ApplicationFullVersion => $"{ApplicationVersion}.{BuildNumber}";
        public override ServerPlatformType ServerPlatformType => ServerPlatformType.Android;
        public override string ServerPlatformName => "android";
        public override string VendorType => "google";
        public override PaymentMethods PaymentMethod => PaymentMethods.GooglePlay;
        public override string MarketType => "google_play";
    }

    /// <summary>
    /// The app's device services: its device info, and the device id service as the parts chain it: the Google id
    /// service (134, keyed "IIdService"), handed on under "IdServiceWithNetworkDecorator" (the network decorator of
    /// that name is not in the tree) to the tracking-consent decorator (055), which is the IIdService the program gets.
    /// </summary>
    public class GameDeviceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GameDeviceInfo>().AsSelf().As<AndroidDeviceInfo>().As<IDeviceInfo>().As<IDeviceRawInfo>().SingleInstance();
            builder.RegisterDecorator<IIdService>((c, inner) => inner, "IIdService", "IdServiceWithNetworkDecorator");
        }
    }
}
