/*
 * Runs after set rewards are processed. When any bundle reward in the SetReward has SKU id 74, it
 * publishes SlotoCardsChoosePackage on the BRITEVEX.SlotoCards channel; otherwise it does nothing.
 */
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Routing
{
    public class ProcessSetRewardsCommand : IProcessSetRewardsCommand
    {
        private readonly IEventBusService _busService;

        public ProcessSetRewardsCommand(IEventBusService busService)
        {
            _busService = busService;
        }

        public Task<Unit> Execute(SetReward setReward)
        {
            if (setReward.BundleRewards.Any(r => r.SkuId == 74))
            {
                _busService.PublishSimple("BRITEVEX.SlotoCards", "SlotoCardsChoosePackage");
            }

            // The returned task is already completed whether or not the event was published.
            return Task.FromResult(Unit.Nothing);
        }
    }
}
