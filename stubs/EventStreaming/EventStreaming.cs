// Stand-in for the maker's event-streaming library (EventStreaming: IEventStreaming, EventStreamEvent): the
// analytics events the app streams. The stand-in keeps the events sent, in order, and logs each; it uploads nothing.
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace EventStreaming
{
    /// <summary>An event: its name and its fields, in order.</summary>
    public partial class EventStreamEvent
    {
        public EventStreamEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public IEnumerable<KeyValuePair<string, string>> Fields { get; set; } = new KeyValuePair<string, string>[0];

        public override string ToString() => Name + "{" + string.Join(", ", Fields.Select(f => f.Key + "=" + f.Value)) + "}";
    }

    public partial interface IEventStreaming
    {
        void SendEvent(EventStreamEvent evt);

        /// <summary>As SendEvent(evt); immediately asks for the upload to be started at once, which changes nothing here.</summary>
        void SendEvent(EventStreamEvent evt, bool immediately);
    }

    public class EventStreamingService : IEventStreaming
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("EventStreaming");

        private readonly List<EventStreamEvent> _sent = new List<EventStreamEvent>();

        public IReadOnlyList<EventStreamEvent> SentEvents
        {
            get
            {
                lock (_sent)
                    return _sent.ToArray();
            }
        }

        public void SendEvent(EventStreamEvent evt, bool immediately) => SendEvent(evt);

        public void SendEvent(EventStreamEvent evt)
        {
            if (evt == null)
                return;
            lock (_sent)
                _sent.Add(evt);
            Log.Info("Event: " + evt);
        }
    }

    /// <summary>Registers the program's one event stream.</summary>
    public class EventStreamingModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<EventStreamingService>().As<IEventStreaming>().AsSelf().SingleInstance();
        }
    }
}
