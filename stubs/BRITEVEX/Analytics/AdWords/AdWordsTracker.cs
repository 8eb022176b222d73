// Stand-in for the framework's ad-campaign install tracker (BRITEVEX.Analytics.AdWords.AdWordsTracker): the login reports
// the install once per start; the report goes to the event stream as "install".
using Autofac;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Analytics.AdWords
{
    public class AdWordsTracker
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public AdWordsTracker(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public bool IsInstallTracked { get; private set; }

        public void TrackInstall()
        {
            if (IsInstallTracked)
                return;
            IsInstallTracked = true;
            _analytics.LogEvent(ES.Event("install"));
        }
    }

    public class AdWordsTrackerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AdWordsTracker>().AsSelf().SingleInstance();
        }
    }
}
