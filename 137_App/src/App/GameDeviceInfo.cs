using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.XA.Common;
using EventBus;
using EventBus.Events.Data;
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
    /// that name is not in the tree) to the tracking-consent decorator (055), which is the IIdService the program gets;
    /// and the device's answer to the games' "Vibration"/"Vibrate" requests: the platform's vibration device vibrates
    /// the kind asked for (its "VibrateType", the engine's VibrateType as an int).
    /// </summary>
    public class GameDeviceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GameDeviceInfo>().AsSelf().As<AndroidDeviceInfo>().As<IDeviceInfo>().As<IDeviceRawInfo>().SingleInstance();
            builder.RegisterDecorator<IIdService>((c, inner) => inner, "IIdService", "IdServiceWithNetworkDecorator");
            builder.RegisterBuildCallback(c => c.Resolve<EventBusService>().SubscribeRequest<VibrateRequest, UnitSerializable>("Vibration", "Vibrate",
                (request, cancellation) =>
                {
                    c.Resolve<Monosyne.Game>().Platform.VibrationDevice.Vibrate((Monosyne.Device.VibrateType)request.VibrateType);
                    return Task.FromResult(UnitSerializable.Nothing);
                }));
        }

        private sealed class VibrateRequest : IFastDeserializable
        {
            public int VibrateType;

            public void Deserialize(IDictionary<string, object> data) => VibrateType = Convert.ToInt32(data["VibrateType"]);
        }
    }
}
