// Stand-in for the framework's BRITEVEX.Analytics.RenvatraAnalytics: the game analytics that parts take as a class;
// like SlotomaniaAnalytics, an event is built from an event-stream event, given its funnel and timer, and logged to
// the event stream. RenvatraAnalyticsModule registers it.
using Autofac;
using BRITEVEX.AutofacExtensions;
using EventStreaming;

namespace BRITEVEX.Analytics
{
    public partial class RenvatraAnalytics : IRenvatraAnalytics
    {
        private readonly IEventStreaming _eventStreaming;

        public RenvatraAnalytics(IEventStreaming eventStreaming)
        {
            _eventStreaming = eventStreaming;
        }

        public virtual AnalyticsEventBuilder CreateEventBuilder(EventStreamEvent evt) => new AnalyticsEventBuilder(evt);

        public virtual void LogEvent(EventStreamEvent evt) => _eventStreaming.SendEvent(evt);
    }

    public class RenvatraAnalyticsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RenvatraAnalytics>().AsSelf().As<IRenvatraAnalytics>().SingleInstance();
        }
    }
}
