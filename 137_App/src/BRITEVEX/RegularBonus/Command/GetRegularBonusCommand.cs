// The program's own answer to "RegularBonusEventBus"/"GetRegularBonus" (084's news feed, 125's store bonus): the
// regular bonus of the kind asked, as the service gives it now.
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.RegularBonus.Service;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.RegularBonus.Command
{
    public class GetRegularBonusCommand : EventBusCommand<BonusTypeId>
    {
        private readonly RegularBonusApi _api;

        public GetRegularBonusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, RegularBonusApi api)
            : base(responseWithTopic, busService)
        {
            _api = api;
            RaiseEventOnComplete = true;
        }

        protected override async Task ProcessCommand(BonusTypeId bonusType)
        {
            Result = await _api.GetBonus(bonusType);
        }
    }
}
