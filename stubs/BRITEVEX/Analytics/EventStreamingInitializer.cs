// Stand-in for the framework's event-stream start (BRITEVEX.Analytics.EventStreamingInitializer): once signed in, the
// login hands it the session's credential, under which the event stream reports from then on (Credential).
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Shared.Analytics;

namespace BRITEVEX.Analytics
{
    public class EventStreamingInitializer
    {
        public SessionCredential Credential { get; private set; }

        public void Initialize(SessionCredential credential)
        {
            Credential = credential;
        }
    }

    public class EventStreamingInitializerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<EventStreamingInitializer>().AsSelf().SingleInstance();
        }
    }
}
