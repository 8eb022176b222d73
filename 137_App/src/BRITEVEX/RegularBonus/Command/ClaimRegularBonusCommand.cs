// The program's own answer to "RegularBonusEventBus"/"ClaimRegularBonus" (084's news feed bonus): claims the regular
// bonus of the kind asked and answers the id of the bonus to collect.
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.RegularBonus.Service;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.RegularBonus.Command
{
    public class ClaimRegularBonusCommand : EventBusCommand<BonusTypeId>
    {
        private readonly RegularBonusApi _api;

        public ClaimRegularBonusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, RegularBonusApi api)
            : base(responseWithTopic, busService)
        {
            _api = api;
            RaiseEventOnComplete = true;
        }

        protected override async Task ProcessCommand(BonusTypeId bonusType)
        {
            Result = await _api.Claim(bonusType);
        }
    }
}
