// Stand-in for the framework's feature info video command binder: "FeatureInfo"/"ShowFeatureInfoVideo" (and
// "ShowFeatureInfoImage"), as the features' info screens and tutorials send them.
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Shared.FeatureInfoVideo.Command;
using EventBus;

namespace BRITEVEX.Shared.FeatureInfoVideo.Registration
{
    public class FeatureInfoVideoCommandBinder : GenericCommandBinder
    {
        public FeatureInfoVideoCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "FeatureInfo")
        {
            Bind("ShowFeatureInfoVideo").To<ShowFeatureInfoVideoCommand>().Build();
            Bind("ShowFeatureInfoImage").To<ShowFeatureInfoImageCommand>().Build();
        }
    }
}
