// Stand-in for the boosters feature's "Boosters"/"GetActiveBoosters" command (the feature is not in the tree): reads the
// player's active boosters again through the boosters service, and ends when the read does.
using System.Threading.Tasks;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.EventBusExtensions.Params;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Boosters.Command
{
    public class GetActiveBoostersCommand : EventBusCommand<GetActiveBoosterParams>
    {
        private readonly IBoostersService _boostersService;

        public GetActiveBoostersCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IBoostersService boostersService)
            : base(responseWithTopic, busService)
        {
            _boostersService = boostersService;
        }

        protected override Task ProcessCommand(GetActiveBoosterParams param) => _boostersService.GetActiveBoosters(param.Token);
    }
}
