// Stand-in for the device's push notifications service (BRITEVEX.Contracts.Notifications): the device here has no
// push service (no Play services token), unless a test's own call says it has.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Contracts.Notifications
{
    public class PushServiceStandIn : IPushService
    {
        public bool IsSupported { get; set; }
    }

    public class PushServiceStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PushServiceStandIn>().AsSelf().As<IPushService>().SingleInstance();
        }
    }
}
