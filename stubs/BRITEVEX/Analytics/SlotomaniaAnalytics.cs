// Stand-in for the framework's game analytics (BRITEVEX.Analytics: ISlotomaniaAnalytics, SlotomaniaAnalytics and
// its event builder): an event is built from an event-stream event, given its funnel, and logged to the event
// stream. AnalyticsModule registers it and the session's tracking parameters.
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.AutofacExtensions;
using EventStreaming;

namespace BRITEVEX.Analytics
{
    public partial interface ISlotomaniaAnalytics
    {
        AnalyticsEventBuilder CreateEventBuilder(EventStreamEvent evt);

        void LogEvent(EventStreamEvent evt);
    }

    public partial class SlotomaniaAnalytics : ISlotomaniaAnalytics
    {
        private readonly IEventStreaming _eventStreaming;

        public SlotomaniaAnalytics(IEventStreaming eventStreaming)
        {
            _eventStreaming = eventStreaming;
        }

        public virtual AnalyticsEventBuilder CreateEventBuilder(EventStreamEvent evt) => new AnalyticsEventBuilder(evt);

        public virtual void LogEvent(EventStreamEvent evt) => _eventStreaming.SendEvent(evt);
    }

    /// <summary>Adds the analytics context to an event; Build gives the event to log (the original is left as it was).</summary>
    public partial class AnalyticsEventBuilder
    {
        private readonly EventStreamEvent _event;
        private readonly List<KeyValuePair<string, string>> _extraFields = new List<KeyValuePair<string, string>>();

        public AnalyticsEventBuilder(EventStreamEvent evt)
        {
            _event = evt;
        }

        /// <summary>The funnel (flow) the event belongs to, e.g. "loading".</summary>
        public AnalyticsEventBuilder ApplyFunnel(string funnel)
        {
            _extraFields.RemoveAll(f => f.Key == "funnel");
            _extraFields.Add(new KeyValuePair<string, string>("funnel", funnel));
            return this;
        }

        /// <summary>The event starts the funnel (flow), e.g. "ftue".</summary>
        public AnalyticsEventBuilder StartFunnel(string funnel)
        {
            _extraFields.RemoveAll(f => f.Key == "funnel_start");
            _extraFields.Add(new KeyValuePair<string, string>("funnel_start", funnel));
            return this;
        }

        public EventStreamEvent Build() =>
            new EventStreamEvent(_event.Name) { Fields = _event.Fields.Concat(_extraFields).ToArray() };
    }

    public class AnalyticsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SlotomaniaAnalytics>().As<ISlotomaniaAnalytics>().AsSelf().SingleInstance();
            builder.RegisterType<SessionTrackingParameters>().AsSelf().SingleInstance();
        }
    }
}
