using Autofac;
using BRITEVEX.Leprechaun.View;

namespace BRITEVEX.Leprechaun.Registration
{
    /// <summary>
    /// The Leprechaun prize's views: its in-machine widget and its start, info, queue and reward popups, made by the UI
    /// factory; and the one aggregator through which anything asks for the info popup.
    /// </summary>
    public class LeprechaunModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<LeprechaunEventAggregator>().SingleInstance();
            builder.RegisterType<LeprechaunWidgetView>().ExternallyOwned();
            builder.RegisterType<LeprechaunStartPopup>().ExternallyOwned();
            builder.RegisterType<LeprechaunInfoPopup>().ExternallyOwned();
            builder.RegisterType<LeprechaunQueuePopup>().ExternallyOwned();
            builder.RegisterType<LeprechaunRewardPopup>().ExternallyOwned();
        }
    }
}
