// Stand-in for the boosters feature's command binder (the feature is not in the tree): "Boosters"/"GetActiveBoosters".
using BRITEVEX.EventBusExtensions.Commands;
using EventBus;

namespace BRITEVEX.Boosters.Command
{
    public class BoostersCommandBinder : GenericCommandBinder
    {
        public BoostersCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "Boosters")
        {
            Bind("GetActiveBoosters").To<GetActiveBoostersCommand>().Build();
        }
    }
}
