using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.FeatureInfo.API.Events;
using EventBus;

namespace BRITEVEX.FeatureInfo.Common.Bootstrap.Command
{
    /// <summary>
    /// The feature info screen's command on its topic ("BRITEVEX.FeatureInfo").
    /// </summary>
    public class FeatureInfoCommandBinder : GenericCommandBinder
    {
        public FeatureInfoCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, FeatureInfoEventBusTopics.FeatureInfo)
        {
            Bind(FeatureInfoEventBusEvents.OpenFeatureInfo).To<OpenFeatureInfoEventBusCommand>().Build();
        }
    }
}
