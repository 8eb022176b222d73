// Stand-in for the framework's BRITEVEX.Analytics.RenvatraAnalytics: the game analytics that parts take as a class;
// as in SlotomaniaAnalytics, which it extends, an event is built from an event-stream event, given its funnel and
// timer, and logged to the event stream. RenvatraAnalyticsModule registers it.
using Autofac;
using BRITEVEX.AutofacExtensions;
using EventStreaming;

namespace BRITEVEX.Analytics
{
    public partial class RenvatraAnalytics : SlotomaniaAnalytics, IRenvatraAnalytics
    {
        public RenvatraAnalytics(IEventStreaming eventStreaming) : base(eventStreaming)
        {
        }
    }

    public class RenvatraAnalyticsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RenvatraAnalytics>().AsSelf().As<IRenvatraAnalytics>().SingleInstance();
        }
    }
}
