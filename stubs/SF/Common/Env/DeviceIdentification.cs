// Stand-in for the framework's device identification (SF.Common.Env): the device's ids for the program, filled in by
// the id service (IIdService) when first asked for; DeviceIdentificationModule registers the one instance.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Settings;

namespace SF.Common.Env
{
    public class DeviceIdentification : IDeviceIdentification
    {
        public string Udid { get; set; }
        public string OUid { get; set; }
        public string IMEI { get; set; }
        public string AndroidId { get; set; }
        public string SerialNumber { get; set; }
        public string IdForAdvertiser { get; set; }
        public string IdAdvertiser { get; set; }
        public string AdvertisingId { get; set; }
    }

    public class DeviceIdentificationModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<DeviceIdentification>().As<IDeviceIdentification>().SingleInstance()
                .OnActivated(e =>
                {
                    // Filled off the calling thread: made on the game thread, the id service's awaits would wait for it.
                    var ids = e.Context.Resolve<IIdService>();
                    Task.Run(() => ids.FillIdentificationAsync(e.Instance)).GetAwaiter().GetResult();
                });
        }
    }
}
